// Stand-in for the Facebook SDK's FB: Init answers at once and marks the SDK initialized; app events (ActivateApp, LogAppEvent) are kept and logged, nothing goes out.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
  public delegate void InitDelegate();

  public delegate void HideUnityDelegate(bool isUnityShown);

  public static class FB
  {
    /// <summary>Every app event sent, one line each (read by tests).</summary>
    internal static readonly List<string> sent = new List<string>();

    public static bool IsInitialized { get; internal set; }

    public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
      IsInitialized = true;
      if (onInitComplete != null) onInitComplete();
    }

    public static void ActivateApp() { Send("ActivateApp"); }

    public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
    {
      string line = logEvent;
      if (valueToSum.HasValue) line += " " + valueToSum.Value;
      if (parameters != null) line += " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value));
      Send(line);
    }

    static void Send(string line)
    {
      sent.Add(line);
      Debug.Log("[FB] app event: " + line);
    }
  }
}
