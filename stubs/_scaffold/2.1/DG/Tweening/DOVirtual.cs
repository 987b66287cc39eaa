// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
  public static class DOVirtual {
    public static DG.Tweening.Tweener Float(float p0, float p1, float p2, DG.Tweening.TweenCallback<float> p3) { throw new System.NotImplementedException(); }
  }
}
