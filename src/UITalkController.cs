// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITalkController : UnityEngine.MonoBehaviour {
  public static UITalkController instance;
  public void Show(Action p0) { throw new System.NotImplementedException(); }
}
