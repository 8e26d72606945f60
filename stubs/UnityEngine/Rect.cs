// Stand-in for the Unity engine's Rect.
namespace UnityEngine
{
    public struct Rect
    {
        public float width, height;
    }
}
