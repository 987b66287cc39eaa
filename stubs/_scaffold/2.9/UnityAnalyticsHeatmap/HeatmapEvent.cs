// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityAnalyticsHeatmap {
  public static class HeatmapEvent {
    public static void Send(string p0, Transform p1) { throw new System.NotImplementedException(); }
    public static void Send(string p0, Transform p1, float p2) { throw new System.NotImplementedException(); }
    public static void Send(string p0, Vector3 p1) { throw new System.NotImplementedException(); }
  }
}
