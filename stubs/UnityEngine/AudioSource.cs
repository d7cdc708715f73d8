// Stand-in for UnityEngine.AudioSource (not the real library): holds its clip and settings and whether it plays; no sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private bool m_Loop;
        [SerializeField] private float m_Volume = 1f;
        bool playing;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp(value, 0f, 1f); } }
        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }
}
