// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoogleAnalyticsV4 {
  public void LogEvent(EventHitBuilder p0) { throw new System.NotImplementedException(); }
  public void LogScreen(string p0) { throw new System.NotImplementedException(); }
}
