// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIScanBtnController : UnityEngine.MonoBehaviour {
  public bool canScan;
  public void EffectScanDown() { throw new System.NotImplementedException(); }
  public void Init(Action p0) { throw new System.NotImplementedException(); }
}
