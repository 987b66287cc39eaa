// DOTween replacement: DG.Tweening.TweenExtensions, the controls of a running tween: Complete, Kill and Play.
namespace DG.Tweening {
  public static class TweenExtensions {
    /// <summary>Jumps to the end and fires OnComplete (not OnStart or OnStepComplete).</summary>
    public static void Complete(this Tween t) {
      t.DoComplete();
    }

    /// <summary>Stops the tween where it is, without OnComplete; complete first jumps to the end and fires it.</summary>
    public static void Kill(this Tween t, bool complete = false) {
      t.DoKill(complete);
    }

    /// <summary>Tweens play from their creation and nothing here pauses them, so there is nothing to resume.</summary>
    public static T Play<T>(this T t) where T : Tween {
      return t;
    }
  }
}
