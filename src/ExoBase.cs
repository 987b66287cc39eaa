// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExoBase : UnityEngine.MonoBehaviour {
  public float percentValue;
  public void EnableRandomPercent(bool p0) { throw new System.NotImplementedException(); }
  public void SetColor(Color p0) { throw new System.NotImplementedException(); }
  public void ShowRealPercent() { throw new System.NotImplementedException(); }
}
