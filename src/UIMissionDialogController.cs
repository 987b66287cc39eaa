// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMissionDialogController : UnityEngine.MonoBehaviour {
  public void MissionTutorialEnd() { throw new System.NotImplementedException(); }
  public void MissionTutorialInit(Action p0, Action p1, Action p2, Action p3, Action p4, Action p5) { throw new System.NotImplementedException(); }
}
