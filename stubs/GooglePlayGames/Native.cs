// Stand-in for the Google Play Games plugin's native-layer types that the game's plugin sources name (the C wrapper's Types, platform configuration, token client).
namespace GooglePlayGames.Native.Cwrapper
{
  public static class Types
  {
    public enum VideoCaptureOverlayState
    {
    }
  }
}

namespace GooglePlayGames.Native.PInvoke
{
  public class PlatformConfiguration
  {
  }

  public interface TokenClient
  {
  }
}
