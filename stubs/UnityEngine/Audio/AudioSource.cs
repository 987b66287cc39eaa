// Engine stand-in: UnityEngine.AudioSource: plays its clip in simulated time (isPlaying from Play until the clip's length has passed, or Stop); nothing is heard.
using UnityEngine.Audio;

namespace UnityEngine
{
  public sealed class AudioSource : Behaviour
  {
    bool m_Playing;
    float m_End;
    float m_OneShotEnd;
    float m_Left = -1f;

    public AudioClip clip { get; set; }

    public float volume { get; set; } = 1f;

    public bool loop { get; set; }

    public bool mute { get; set; }

    public AudioMixerGroup outputAudioMixerGroup { get; set; }

    static float Now { get { return Time.unscaledTime; } }

    /// <summary>True from Play (or PlayDelayed, including its delay) until the clip has played out, unless it loops.</summary>
    public bool isPlaying
    {
      get { return (m_Playing && (loop || Now < m_End)) || Now < m_OneShotEnd; }
    }

    /// <summary>Plays the clip from the start, or goes on from where Pause left it.</summary>
    public void Play()
    {
      if (m_Left >= 0f) PlayFor(m_Left); else PlayDelayed(0f);
    }

    public void PlayDelayed(float delay)
    {
      if (clip == null) return;
      PlayFor(delay + clip.length);
    }

    void PlayFor(float seconds)
    {
      m_Playing = true;
      m_Left = -1f;
      m_End = Now + seconds;
    }

    public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

    public void PlayOneShot(AudioClip clip, float volumeScale)
    {
      if (clip != null) m_OneShotEnd = Mathf.Max(m_OneShotEnd, Now + clip.length);
    }

    public void Stop()
    {
      m_Playing = false;
      m_Left = -1f;
      m_OneShotEnd = 0f;
    }

    public void Pause()
    {
      if (!m_Playing) return;
      m_Left = loop ? 0f : m_End - Now;
      m_Playing = false;
    }

    internal override void EngineDisable() { Stop(); }
  }
}
