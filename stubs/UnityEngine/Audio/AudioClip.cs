// Engine stand-in: UnityEngine.AudioClip: a sound's length; no samples. A blank one (from Resources) lasts no time.
namespace UnityEngine
{
  public sealed class AudioClip : Object
  {
    internal AudioClip() { }

    /// <summary>Seconds the clip plays for.</summary>
    public float length { get; private set; }

    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
    {
      return new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }
  }
}
