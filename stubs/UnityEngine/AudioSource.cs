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

        private bool m_playing;

        private int m_playFrame;

        /// <summary>From Play until Stop or Pause; the placeholder clips are silent and empty, so a clip that does
        /// not loop has ended once the frame it started in is over.</summary>
        public bool isPlaying => m_playing && (m_loop || Time.Frame == m_playFrame);

        public void Play()
        {
            m_playing = true;
            m_playFrame = Time.Frame;
        }

        public void Stop() => m_playing = false;

        public void Pause() => m_playing = false;
    }
}
