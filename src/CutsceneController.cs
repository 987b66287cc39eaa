// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutsceneController : UnityEngine.MonoBehaviour {
  public List<CinemaDirector.Cutscene> cutscenes = new List<CinemaDirector.Cutscene>();
  public void PlayCutscene(int p0, Action p1) { throw new System.NotImplementedException(); }
}
