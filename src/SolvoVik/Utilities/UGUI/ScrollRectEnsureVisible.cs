// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI {
  public class ScrollRectEnsureVisible : UnityEngine.MonoBehaviour {
    public void CenterOnItem(RectTransform p0) { throw new System.NotImplementedException(); }
  }
}
