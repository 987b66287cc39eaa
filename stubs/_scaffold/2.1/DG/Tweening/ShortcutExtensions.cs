// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
  public static class ShortcutExtensions {
    public static DG.Tweening.Tweener DOFade(this CanvasGroup self, float p1, float p2) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOLocalMove(this Transform self, Vector3 p1, float p2, bool p3 = default) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOLocalMoveX(this Transform self, float p1, float p2, bool p3 = default) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOLocalPath(this Transform self, Vector3[] p1, float p2, DG.Tweening.PathType p3, DG.Tweening.PathMode p4, int p5) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOMove(this Transform self, Vector3 p1, float p2, bool p3 = default) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOMoveY(this Transform self, float p1, float p2, bool p3 = default) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOScale(this Transform self, Vector3 p1, float p2) { throw new System.NotImplementedException(); }
    public static DG.Tweening.Tweener DOText(this Text self, string p1, float p2) { throw new System.NotImplementedException(); }
  }
}
