// Engine stand-in: UnityEngine.Input: what the host sets as pressed, read by the game.
namespace UnityEngine
{
  public sealed class Input
  {
    public static bool multiTouchEnabled { get; set; }

    internal static void BeginFrame() { }

    internal static void EndFrame() { }

    internal static void ResetAll() { }
  }
}
