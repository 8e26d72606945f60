// Stand-in for the Unity engine's AudioSource: plays a clip (silently) for the clip's length.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        float m_start = -1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public bool isPlaying
        {
            get { return m_start >= 0f && (loop || (clip != null && Time.time <= m_start + clip.length)); }
        }

        public void Play() { m_start = Time.time; }
    }
}
