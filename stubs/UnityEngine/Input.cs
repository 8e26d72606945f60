// Stand-in for the Unity engine's Input: the mouse and touches that the host reports for the next frame.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool s_mouseDown;
        internal static float s_scroll;
        internal static Touch[] s_touches = new Touch[0];

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouseDown; }
        public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? s_scroll : 0f; }
        public static int touchCount { get { return s_touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_touches[index]; }
    }
}
