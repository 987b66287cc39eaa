// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryReportDataView : SolvoVik.Utilities.GoogleData.GoogleDataBase<StoryReportData> {
  public List<StoryReportData> GetDatas(string p0) { throw new System.NotImplementedException(); }
}
