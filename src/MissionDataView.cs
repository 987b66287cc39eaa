// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionDataView : SolvoVik.Utilities.GoogleData.GoogleDataBase<MissionData> {
  public MissionData GetMissionData(string p0) { throw new System.NotImplementedException(); }
}
