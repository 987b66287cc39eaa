// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAboutUsController : UnityEngine.MonoBehaviour {
  public void Show(bool p0, Action p1) { throw new System.NotImplementedException(); }
}
