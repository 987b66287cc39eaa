// Stand-in for the GameAnalytics SDK: its settings (one build version per platform, as the host sets them, like the SDK's settings asset), the progression status type, and the design, business and progression events, kept and logged (nothing goes out).
using System.Collections.Generic;
using GameAnalyticsSDK.Setup;
using UnityEngine;

namespace GameAnalyticsSDK
{
  public enum GAProgressionStatus
  {
    Undefined = 0,
    Start = 1,
    Complete = 2,
    Fail = 3
  }

  public class GameAnalytics
  {
    static readonly Settings settings = new Settings();

    /// <summary>Every event sent, one line each (read by tests).</summary>
    internal static readonly List<string> sent = new List<string>();

    public static Settings SettingsGA { get { return settings; } }

    public static void NewDesignEvent(string eventName) { Send("design " + eventName); }

    public static void NewDesignEvent(string eventName, float eventValue) { Send("design " + eventName + " " + eventValue); }

    public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
    {
      Send("business " + currency + " " + amount + " " + itemType + ":" + itemId + " " + cartType);
    }

    public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
    {
      Send("progression " + progressionStatus + " " + progression01);
    }

    static void Send(string line)
    {
      sent.Add(line);
      Debug.Log("[GameAnalytics] " + line);
    }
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
