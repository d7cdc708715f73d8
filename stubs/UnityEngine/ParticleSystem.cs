// Stand-in for UnityEngine.ParticleSystem (not the real library): remembers that it was played; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
    }
}
