// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionData {
  public EnumStarGroup group;
  public string missionCoordinateX;
  public string missionCoordinateY;
  public string missionGroup;
  public string missionTitle;
}
