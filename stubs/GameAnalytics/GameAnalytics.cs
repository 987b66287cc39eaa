// Stand-in for the GameAnalytics SDK: its settings (one build version per platform, as the host sets them, like the SDK's settings asset) and the progression status type.
using GameAnalyticsSDK.Setup;

namespace GameAnalyticsSDK
{
  public enum GAProgressionStatus
  {
  }

  public class GameAnalytics
  {
    static readonly Settings settings = new Settings();

    public static Settings SettingsGA { get { return settings; } }
  }
}

namespace GameAnalyticsSDK.Setup
{
  public class Settings
  {
    /// <summary>The game's build version for each platform, in the settings' platform order.</summary>
    public string[] Build = new string[0];
  }
}
