// Stand-in for the Unity engine's Touch: one finger on the screen, as the host reports it.
namespace UnityEngine
{
    public struct Touch
    {
        public Touch(Vector2 position, Vector2 deltaPosition, TouchPhase phase)
        {
            this.position = position;
            this.deltaPosition = deltaPosition;
            this.phase = phase;
        }

        public Vector2 position { get; }
        public Vector2 deltaPosition { get; }
        public TouchPhase phase { get; }
    }
}
