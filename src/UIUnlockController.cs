// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIUnlockController : UnityEngine.MonoBehaviour {
  public void Show(string p0, string p1, string p2, Action p3) { throw new System.NotImplementedException(); }
}
