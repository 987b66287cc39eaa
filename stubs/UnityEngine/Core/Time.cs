// Engine stand-in: UnityEngine.Time: simulated time that the engine loop advances by a fixed step each frame.
namespace UnityEngine
{
  public sealed class Time
  {
    /// <summary>The step of one frame: the game's target frame rate of 30.</summary>
    internal const float Step = 1f / 30f;

    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
    public static float unscaledTime { get; internal set; }
    public static float unscaledDeltaTime { get; internal set; }
    public static float realtimeSinceStartup { get; internal set; }
    public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }
    public static float fixedTime { get; internal set; }
    public static int frameCount { get; internal set; }
    public static float timeScale { get; set; } = 1f;

    public static float fixedDeltaTime { get; set; } = Step;
  }
}
