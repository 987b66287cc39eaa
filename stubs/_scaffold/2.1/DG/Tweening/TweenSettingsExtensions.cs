// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
  public static class TweenSettingsExtensions {
    public static DG.Tweening.Sequence Append(this DG.Tweening.Sequence self, DG.Tweening.Tween p1) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Sequence AppendCallback(this DG.Tweening.Sequence self, DG.Tweening.TweenCallback p1) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Sequence Join(this DG.Tweening.Sequence self, DG.Tweening.Tween p1) { throw new System.NotImplementedException(); }
    public static T From<T>(this T self) { throw new System.NotImplementedException(); }
    public static T OnComplete<T>(this T self, DG.Tweening.TweenCallback p1) { throw new System.NotImplementedException(); }
    public static T OnStart<T>(this T self, DG.Tweening.TweenCallback p1) { throw new System.NotImplementedException(); }
    public static T OnStepComplete<T>(this T self, DG.Tweening.TweenCallback p1) { throw new System.NotImplementedException(); }
    public static T SetAutoKill<T>(this T self, bool p1) { throw new System.NotImplementedException(); }
    public static T SetDelay<T>(this T self, float p1) { throw new System.NotImplementedException(); }
    public static T SetEase<T>(this T self, DG.Tweening.Ease p1) { throw new System.NotImplementedException(); }
    public static T SetLoops<T>(this T self, int p1, DG.Tweening.LoopType p2) { throw new System.NotImplementedException(); }
    public static T SetRelative<T>(this T self) { throw new System.NotImplementedException(); }
    public static T SetRelative<T>(this T self, bool p1) { throw new System.NotImplementedException(); }
  }
}
