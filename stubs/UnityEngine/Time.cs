// Stand-in for the Unity engine's Time: advanced by the frames the host runs.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Host.FrameTime;
        public static float realtimeSinceStartup { get { return time; } }
        public static int frameCount { get; internal set; }
    }
}
