// Stand-in for the Google Analytics plugin's GoogleAnalyticsV4 component: each event and screen is kept and logged, nothing goes out.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
  /// <summary>Every hit sent, one line each (read by tests).</summary>
  internal static readonly List<string> sent = new List<string>();

  public void LogEvent(EventHitBuilder builder)
  {
    Send("event " + builder.category + "/" + builder.action + "/" + builder.label + "/" + builder.value);
  }

  public void LogScreen(string title) { Send("screen " + title); }

  static void Send(string line)
  {
    sent.Add(line);
    Debug.Log("[GoogleAnalyticsV4] " + line);
  }
}
