// Stand-in for the Unity engine's RaycastHit: what a ray hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }
}
