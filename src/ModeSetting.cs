// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModeSetting {
  public HintV2Setting[] hintV2Setting;
  public double foundStarIntervalSec;
  public float directMaxTime;
  public float directMinTime;
  public float guideBtnCooldown;
  public float lockState2MaxTime;
  public float lockState2MinTime;
  public float lockState3MaxTime;
  public float lockState3MinTime;
}
