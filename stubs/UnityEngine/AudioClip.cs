// Stand-in for the Unity engine's AudioClip: a sound asset with a name and a length.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
