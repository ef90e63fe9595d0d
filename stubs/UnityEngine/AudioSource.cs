// Stand-in for Unity (UnityEngine): AudioSource; silent, but keeps its settings and whether it plays.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField]
        private float m_volume = 1f;

        [SerializeField]
        private AudioClip m_clip;

        [SerializeField]
        private bool m_loop;

        public float volume { get => m_volume; set => m_volume = Mathf.Clamp01(value); }

        public AudioClip clip { get => m_clip; set => m_clip = value; }

        public bool loop { get => m_loop; set => m_loop = value; }

        /// <summary>True from Play until Stop or Pause (a silent clip never ends by itself).</summary>
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void Pause() => isPlaying = false;
    }
}
