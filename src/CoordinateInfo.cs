// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoordinateInfo {
  public int areaX;
  public int areaY;
  public string areaLocKey;
  public string subAreaLocKey;
}
