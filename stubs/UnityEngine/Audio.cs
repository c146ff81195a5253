// Stand-in for UnityEngine.AudioSource: the clip and settings scripts set, and whether it is playing (a clip
// that does not loop ends after its length in unscaled time); no sound.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1;
        [SerializeField] float m_Pitch = 1;
        [SerializeField] bool m_Mute;
        [SerializeField] bool m_Loop;
        [SerializeField] float m_SpatialBlend;
        [System.NonSerialized] bool m_Playing;
        [System.NonSerialized] bool m_Paused;
        [System.NonSerialized] float m_Start;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool mute { get => m_Mute; set => m_Mute = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public float spatialBlend { get => m_SpatialBlend; set => m_SpatialBlend = Mathf.Clamp01(value); }

        public bool isPlaying => m_Playing && !m_Paused && m_Clip != null && (m_Loop || (Time.unscaledTime - m_Start) * Mathf.Abs(m_Pitch) < m_Clip.length);

        public void Play()
        {
            m_Playing = m_Clip != null;
            m_Paused = false;
            m_Start = Time.unscaledTime;
        }

        public void Stop() => m_Playing = m_Paused = false;
    }
}
