// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILoaderController : UnityEngine.MonoBehaviour {
  public void EndEffectProgress() { throw new System.NotImplementedException(); }
  public void SetProgress(float p0) { throw new System.NotImplementedException(); }
  public void Show(Action p0) { throw new System.NotImplementedException(); }
}
