// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoordinateController : UnityEngine.MonoBehaviour {
  public CoordinateInfo GetCoordinateInfoForMissionHint(Vector3 p0) { throw new System.NotImplementedException(); }
  public CoordinateInfo GetCoordinateInfoForSpace() { throw new System.NotImplementedException(); }
}
