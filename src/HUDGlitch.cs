// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUDGlitch : UnityEngine.MonoBehaviour {
  public void ExecuteGlitch(bool p0) { throw new System.NotImplementedException(); }
}
