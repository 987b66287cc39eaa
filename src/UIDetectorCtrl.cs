// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDetectorCtrl : UnityEngine.MonoBehaviour {
  public RectTransform targetRectTransform;
  public void ShowDetector(EnumHUDDetector p0) { throw new System.NotImplementedException(); }
}
