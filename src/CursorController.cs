// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CursorController : UnityEngine.MonoBehaviour {
  public bool GetAndDisableCursorActive() { throw new System.NotImplementedException(); }
  public void SetCursorActive(bool p0) { throw new System.NotImplementedException(); }
}
