// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDatabaseController : UnityEngine.MonoBehaviour {
  public void Show(bool p0, bool p1, Action p2) { throw new System.NotImplementedException(); }
}
