// Stand-in for the Unity engine's Collider: a hit area that can be switched off.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
}
