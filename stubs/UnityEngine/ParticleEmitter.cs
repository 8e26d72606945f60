// Stand-in for the Unity engine's (legacy) ParticleEmitter: the particle size range; nothing is drawn.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
    }
}
