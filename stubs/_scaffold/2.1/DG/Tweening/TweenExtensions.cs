// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
  public static class TweenExtensions {
    public static void Complete(this DG.Tweening.Tween self) { throw new System.NotImplementedException(); }
    public static void Kill(this DG.Tweening.Tween self, bool p1 = default) { throw new System.NotImplementedException(); }
    public static void Play<T>(this T self) { throw new System.NotImplementedException(); }
  }
}
