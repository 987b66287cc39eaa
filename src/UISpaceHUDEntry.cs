// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISpaceHUDEntry : UnityEngine.MonoBehaviour {
  public void HUDEntry(bool p0, Action p1) { throw new System.NotImplementedException(); }
}
