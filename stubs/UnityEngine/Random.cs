// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
        /// <summary>
        /// Max can never be returned here; Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
    }
}
