// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Analytics {
  public class GameAnalyticsController : SolvoVik.Utilities.Singleton<GameAnalyticsController> {
    public void EnableGameAnalytics(bool p0) { throw new System.NotImplementedException(); }
    public void SendBusinessEvent(string p0, int p1, string p2, string p3, string p4) { throw new System.NotImplementedException(); }
    public void SendEvent(string p0) { throw new System.NotImplementedException(); }
    public void SendEvent(string p0, float p1) { throw new System.NotImplementedException(); }
    public void SendProgressionEvents(GameAnalyticsSDK.GAProgressionStatus p0, string p1) { throw new System.NotImplementedException(); }
  }
}
