// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnalyticInfo {
  public HashSet<string> sentOnceEvents;
  public bool firstChangeGameMode;
  public bool firstLaunch;
  public bool firstPropIAPwallSelect;
  public bool paywallSelect;
  public bool uiSelected;
  public float deltaSec;
  public float playSec;
}
