// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CinemaDirector {
  public class Cutscene : UnityEngine.MonoBehaviour {
    public void Play() { throw new System.NotImplementedException(); }
  }
}
