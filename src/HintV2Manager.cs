// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintV2Manager : SolvoVik.Utilities.Singleton<HintV2Manager> {
  public HintV2Info hintV2Info;
  public StarBaseData targetStarBaseData;
  public void InitHintV2Info() { throw new System.NotImplementedException(); }
  public void OnFixedUpdate() { throw new System.NotImplementedException(); }
  public void OnUpdate() { throw new System.NotImplementedException(); }
  public void ResetHintV2ByOptionChange() { throw new System.NotImplementedException(); }
  public void ShowHintV2UI() { throw new System.NotImplementedException(); }
}
