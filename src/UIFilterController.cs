// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFilterController : UnityEngine.MonoBehaviour {
  public void Init(Action<bool> p0) { throw new System.NotImplementedException(); }
  public void OnToggleClick() { throw new System.NotImplementedException(); }
  public void ShowToggle(bool p0) { throw new System.NotImplementedException(); }
  public void ShowTutorial(bool p0) { throw new System.NotImplementedException(); }
}
