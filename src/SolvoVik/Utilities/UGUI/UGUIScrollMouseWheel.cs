// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI {
  public class UGUIScrollMouseWheel : UnityEngine.MonoBehaviour {
    public void Reset() { throw new System.NotImplementedException(); }
  }
}
