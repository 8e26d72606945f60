// Stand-in for the Unity engine's Mathf.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Lacks Unity Mathf's Clamp, Lerp, Round and PI.
    /// </summary>
    public static class Mathf
    {
        public static int Abs(int v) { return Math.Abs(v); }
        public static float Abs(float v) { return Math.Abs(v); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
    }
}
