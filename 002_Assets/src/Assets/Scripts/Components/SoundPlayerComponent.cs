/*
 * Drives one AudioSource. Play starts a clip, optionally from silence. Update moves the volume
 * each frame for fades, destroys the object once a non-looping clip stops, and runs the fade-out
 * end action. SlowPause and Replay switch between fading out to a pause and fading back in.
 */
using UnityEngine;
using System;

public class SoundPlayerComponent : MonoBehaviour
{
    #region Field

    private AudioSource m_audioSource;
    /// <summary>
    /// Invoked on every frame that fades out at zero volume, not just once; SlowPause sets it to
    /// pause the source.
    /// </summary>
    private Action m_onEndFadeOutAction = () => { };

    /// <summary>
    /// Target volume, the channel volume times the master volume; a fade-in stops here.
    /// </summary>
    private float m_volume;
    private bool m_fadeIn;
    private bool m_fadeOut;

    #endregion

    #region Property

    public bool IsPause { get; private set; }

    #endregion

    #region Method

    /// <summary>
    /// Sets the source straight to the new product, so a running fade jumps to it; a fade-out then
    /// continues downward from there.
    /// </summary>
    public void UpdateVolume(float volume, float masterVolume)
    {
        m_volume = volume * masterVolume;
        m_audioSource = gameObject.GetComponent<AudioSource>();
        m_audioSource.volume = m_volume;
    }

    public void Play(AudioClip audioClip, float volume, float master, bool isLoop, bool fadeIn=false)
    {
        m_volume = volume * master;
        m_fadeIn = fadeIn;
        m_audioSource = gameObject.GetOrAddComponent<AudioSource>();
        m_audioSource.clip = audioClip;
        m_audioSource.volume = m_volume;
        m_audioSource.loop = isLoop;
        if (m_fadeIn)
            m_audioSource.volume = 0;

        m_audioSource.Play();
    }

    protected void Update()
    {
        if (m_audioSource == null)
            return;
        // 音声再生が終わったらオブジェクトを破棄する。
        if (!m_audioSource.isPlaying && !m_audioSource.loop)
        {
            this.m_audioSource.Stop();
            DestroyImmediate(this.gameObject);
        }

        if (m_fadeOut)
        {
            // Fades at 0.3 per second, so a volume of 0.6 reaches silence in 2 seconds. A fade-out
            // takes priority over a fade-in.
            m_audioSource.volume -= Time.deltaTime * 0.3f;
            if (m_audioSource.volume <= 0)
            {
                this.m_onEndFadeOutAction();
            }
        }
        else if (m_fadeIn)
        {
            m_audioSource.volume += Time.deltaTime * 0.3f;
            if (m_audioSource.volume >= this.m_volume)
            {
                m_audioSource.volume = m_volume;
                m_fadeIn = false;
            }
        }
    }

    /// <summary>
    /// Repeated calls while already fading out are ignored.
    /// </summary>
    public void SlowPause()
    {
        if (this.m_fadeOut)
            return;
        this.IsPause = true;
        this.m_fadeOut = true;
        this.m_onEndFadeOutAction = () =>
        {
            this.m_audioSource.Pause();
        };
    }

    /// <summary>
    /// Cancels any fade-out and fades back in from silence to the stored target volume.
    /// </summary>
    public void Replay()
    {
        this.IsPause = false;
        this.m_fadeOut = false;
        this.m_fadeIn = true;
        this.m_audioSource.volume = 0;
        this.m_audioSource.Play();
    }

    #endregion
}
