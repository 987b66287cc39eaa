// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
  public static class DOTween {
    public static DG.Tweening.Sequence Sequence() { throw new System.NotImplementedException(); }
    public static int Clear(bool p0) { throw new System.NotImplementedException(); }
  }
}
