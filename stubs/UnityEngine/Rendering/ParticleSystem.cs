// Engine stand-in: UnityEngine.ParticleSystem: holds whether it plays; nothing is emitted.
namespace UnityEngine
{
  public sealed class ParticleSystem : Component
  {
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }

    public void Stop() { isPlaying = false; }
  }
}
