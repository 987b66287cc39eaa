// DOTween replacement: DG.Tweening.Tweener, a tween of one value reached through a getter and a setter, with per-type interpolation, ease, loops, relative and From.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening {
  public class Tweener : Tween {
    readonly Object target;
    readonly Func<object> getter;
    readonly Action<object> setter;
    readonly Func<object, object, float, object> lerp;
    readonly Func<object, object, object> add;
    readonly object givenValue;
    readonly float duration;
    object startValue, endValue;
    bool startupDone;
    int completedLoops;
    internal int loops = 1;
    internal LoopType loopType;
    internal Ease ease = Ease.OutQuad;
    internal bool isRelative, isFrom;

    Tweener(Object target, Func<object> getter, Action<object> setter, object givenValue, float duration,
        Func<object, object, float, object> lerp, Func<object, object, object> add) {
      this.target = target;
      this.getter = getter;
      this.setter = setter;
      this.givenValue = givenValue;
      this.duration = duration;
      this.lerp = lerp;
      this.add = add;
    }

    /// <summary>A tween of the value behind getter and setter to endValue; lerp goes between two values by an eased 0..1, add makes a relative end.</summary>
    internal static Tweener To<T>(Object target, Func<T> getter, Action<T> setter, T endValue, float duration,
        Func<T, T, float, T> lerp, Func<T, T, T> add) {
      return new Tweener(target, () => getter(), x => setter((T)x), endValue, duration,
        (a, b, p) => lerp((T)a, (T)b, p), (a, b) => add((T)a, (T)b));
    }

    internal static Tweener To(Object target, Func<float> getter, Action<float> setter, float endValue, float duration) {
      return To(target, getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
    }

    internal static Tweener To(Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) {
      return To(target, getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
    }

    /// <summary>Text typed in: the end text's first characters replace the start text's as the tween goes on.</summary>
    internal static Tweener To(Object target, Func<string> getter, Action<string> setter, string endValue, float duration) {
      return To(target, getter, setter, endValue, duration, (a, b, p) => {
        int n = Mathf.RoundToInt(p * Math.Max(a.Length, b.Length));
        return b.Substring(0, Math.Min(n, b.Length)) + (n < a.Length ? a.Substring(n) : string.Empty);
      }, (a, b) => a + b);
    }

    /// <summary>A target that was destroyed (Unity null); tweens without a target (DOVirtual) have none to lose.</summary>
    bool TargetGone {
      get { return !ReferenceEquals(target, null) && !target; }
    }

    internal override float FullDuration {
      get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
    }

    /// <summary>From here on the start and end are fixed: the current value, and the given one (added to it when relative); From swaps them and jumps to the start.</summary>
    internal override bool Startup() {
      if (TargetGone) return false;
      if (startupDone) return true;
      startupDone = true;
      object current = getter();
      object given = isRelative ? add(current, givenValue) : givenValue;
      startValue = isFrom ? given : current;
      endValue = isFrom ? current : given;
      if (isFrom) setter(startValue);
      return true;
    }

    internal void DoFrom() {
      isFrom = true;
      if (!Startup()) DoKill(false);
    }

    internal override bool Goto(float t, bool update) {
      if (TargetGone) {
        DoKill(false);
        return false;
      }
      bool done = duration <= 0f || t >= FullDuration;
      int loop = done ? Math.Max(loops, 1) - 1 : (int)(t / duration);
      float p = done ? 1f : (t - loop * duration) / duration;
      bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
      setter(lerp(startValue, endValue, Evaluate(ease, back ? 1f - p : p)));
      int loopsDone = done ? loop + 1 : loop;
      while (update && completedLoops < loopsDone && !isKilled) {
        completedLoops++;
        Fire(onStepComplete);
      }
      return done;
    }

    static float Evaluate(Ease ease, float p) {
      switch (ease) {
        case Ease.InOutSine:
          return -0.5f * (Mathf.Cos((float)Math.PI * p) - 1f);
        case Ease.OutQuad:
          return -p * (p - 2f);
        default:
          return p;
      }
    }
  }
}
