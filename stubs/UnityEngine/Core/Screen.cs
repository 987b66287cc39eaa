// Engine stand-in: UnityEngine.Screen: a fixed portrait phone screen (1080x1920); nothing is drawn.
namespace UnityEngine
{
  public sealed class Screen
  {
    public static int width { get; internal set; } = 1080;
    public static int height { get; internal set; } = 1920;
    public static float dpi { get { return 160f; } }
  }
}
