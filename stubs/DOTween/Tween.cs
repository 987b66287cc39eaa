// DOTween replacement: DG.Tweening.Tween, what tweens and sequences share: delay, callbacks, auto-kill, the update over simulated time, Complete and Kill.
using System;
using UnityEngine;

namespace DG.Tweening {
  public abstract class Tween {
    internal float delay;
    internal bool autoKill = true;
    internal TweenCallback onStart, onComplete, onStepComplete;
    internal bool isKilled, isComplete;
    /// <summary>Time since the tween was made, its delay included.</summary>
    internal float elapsed;
    bool playedOnce;

    /// <summary>Every tween plays from its creation: the manager updates it from the next frame on.</summary>
    protected Tween() {
      DOTweenComponent.Tweens.Add(this);
    }

    /// <summary>Time from the end of the delay to the end; infinite for endless loops.</summary>
    internal abstract float FullDuration { get; }

    /// <summary>Reads the start values; false when the target is gone.</summary>
    internal virtual bool Startup() {
      return true;
    }

    /// <summary>Puts the tween where it is t seconds after its delay; true at its end. Step callbacks fire only in an update.</summary>
    internal abstract bool Goto(float t, bool update);

    internal void Update(float dt) {
      if (isKilled || isComplete) return;
      elapsed += dt;
      if (elapsed < delay) return;
      if (!playedOnce) {
        if (!Startup()) {
          DoKill(false);
          return;
        }
        playedOnce = true;
        Fire(onStart);
        if (isKilled) return;
      }
      if (Goto(elapsed - delay, true) && !isKilled) Finish();
    }

    /// <summary>Jumps to the end and fires OnComplete; endless loops have no end to go to.</summary>
    internal void DoComplete() {
      if (isKilled || isComplete || float.IsPositiveInfinity(FullDuration)) return;
      if (!Startup()) {
        DoKill(false);
        return;
      }
      if (Goto(FullDuration, false) && !isKilled) Finish();
    }

    /// <summary>Stops the tween for good, without callbacks unless it is completed first.</summary>
    internal void DoKill(bool complete) {
      if (isKilled) return;
      if (complete) DoComplete();
      isKilled = true;
    }

    void Finish() {
      isComplete = true;
      Fire(onComplete);
      if (autoKill) DoKill(false);
    }

    /// <summary>Runs a callback; an error in it is logged and the tweens go on, as DOTween's safe mode does.</summary>
    internal static void Fire(TweenCallback callback) {
      if (callback == null) return;
      try {
        callback();
      } catch (Exception e) {
        Debug.LogException(e);
      }
    }
  }
}
