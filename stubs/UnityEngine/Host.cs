// Stand-in only (no Unity counterpart): the host's loop that runs the engine stand-in's frames.
namespace UnityEngine
{
    /// <summary>
    /// After each scene frame, RunFrame clears click, scroll and touches, so SetInput's input lasts
    /// one frame; mousePosition stays.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 1f / 30f;

        public static void RunFrame()
        {
            Scene.RunFrame();
            Input.s_mouseDown = false;
            Input.s_scroll = 0f;
            Input.s_touches = new Touch[0];
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static void RunFor(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end) RunFrame();
        }

        public static void SetInput(Vector3 mousePosition, bool mouseDown, float scroll, params Touch[] touches)
        {
            Input.mousePosition = mousePosition;
            Input.s_mouseDown = mouseDown;
            Input.s_scroll = scroll;
            Input.s_touches = touches;
        }

        public static void Reset()
        {
            Scene.Reset();
            SetInput(Vector3.zero, false, 0f);
        }
    }
}
