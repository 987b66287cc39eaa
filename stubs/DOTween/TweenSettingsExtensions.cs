// DOTween replacement: DG.Tweening.TweenSettingsExtensions, the chained settings of tweens and the building of sequences.
namespace DG.Tweening {
  public static class TweenSettingsExtensions {
    public static Sequence Append(this Sequence s, Tween t) {
      s.DoAppend(t);
      return s;
    }

    public static Sequence Join(this Sequence s, Tween t) {
      s.DoJoin(t);
      return s;
    }

    public static Sequence AppendCallback(this Sequence s, TweenCallback callback) {
      s.DoAppendCallback(callback);
      return s;
    }

    /// <summary>The target jumps to the given value now and tweens back to where it was (from a value relative to it when SetRelative came first).</summary>
    public static T From<T>(this T t) where T : Tweener {
      t.DoFrom();
      return t;
    }

    public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween {
      t.onComplete = action;
      return t;
    }

    public static T OnStart<T>(this T t, TweenCallback action) where T : Tween {
      t.onStart = action;
      return t;
    }

    public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween {
      t.onStepComplete = action;
      return t;
    }

    public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween {
      t.autoKill = autoKillOnCompletion;
      return t;
    }

    public static T SetDelay<T>(this T t, float delay) where T : Tween {
      t.delay = delay;
      return t;
    }

    public static T SetEase<T>(this T t, Ease ease) where T : Tweener {
      t.ease = ease;
      return t;
    }

    /// <summary>Loops the tween; -1 loops for ever.</summary>
    public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tweener {
      t.loops = loops;
      t.loopType = loopType;
      return t;
    }

    /// <summary>The end value becomes an offset from the start value; it counts only before the tween starts.</summary>
    public static T SetRelative<T>(this T t) where T : Tweener {
      return t.SetRelative(true);
    }

    public static T SetRelative<T>(this T t, bool isRelative) where T : Tweener {
      t.isRelative = isRelative;
      return t;
    }
  }
}
