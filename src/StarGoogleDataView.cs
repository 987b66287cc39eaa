// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StarGoogleDataView : SolvoVik.Utilities.GoogleData.GoogleDataBase<StarGoogleData> {
  public StarGoogleData GetData(string p0) { throw new System.NotImplementedException(); }
}
