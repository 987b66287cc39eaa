// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StarGoogleData {
  public EnumStarType starType;
  public MissionData missionData;
  public float detectPercent;
  public float planetScore;
  public int detect;
  public int planetGood;
  public int planetNumber;
  public int planetTotal;
  public string missionId;
  public string starId;
  public string starName;
  public string systemName;
}
