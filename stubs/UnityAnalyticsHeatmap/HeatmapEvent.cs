// Stand-in for Unity Analytics Heatmaps' HeatmapEvent: each event (name, position, time) is kept and logged, nothing goes out.
using System.Collections.Generic;
using UnityEngine;

namespace UnityAnalyticsHeatmap
{
  public static class HeatmapEvent
  {
    /// <summary>Every event sent, one line each (read by tests).</summary>
    internal static readonly List<string> sent = new List<string>();

    public static void Send(string eventName, Transform trans) { Send(eventName, trans.position); }

    public static void Send(string eventName, Transform trans, float time) { Record(eventName + " at " + trans.position + " time " + time); }

    public static void Send(string eventName, Vector3 v) { Record(eventName + " at " + v); }

    static void Record(string line)
    {
      sent.Add(line);
      Debug.Log("[Heatmap] " + line);
    }
  }
}
