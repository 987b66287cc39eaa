// DOTween replacement: DG.Tweening.Sequence, tweens and callbacks placed on one timeline: Append after what came before, Join beside the last appended.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
  public sealed class Sequence : Tween {
    class Step {
      public float at;
      public Tween tween;
      public TweenCallback callback;
      public bool fired;
    }

    readonly List<Step> steps = new List<Step>();
    float duration;
    float lastAppendAt;

    internal override float FullDuration {
      get { return duration; }
    }

    internal void DoAppend(Tween tween) {
      lastAppendAt = duration;
      Insert(duration, tween);
    }

    internal void DoJoin(Tween tween) {
      Insert(lastAppendAt, tween);
    }

    internal void DoAppendCallback(TweenCallback callback) {
      steps.Add(new Step { at = duration, callback = callback });
    }

    /// <summary>A nested tween runs on the sequence's time, not on its own.</summary>
    void Insert(float at, Tween tween) {
      DOTweenComponent.Tweens.Remove(tween);
      steps.Add(new Step { at = at, tween = tween });
      duration = Mathf.Max(duration, at + tween.delay + tween.FullDuration);
    }

    internal override bool Goto(float t, bool update) {
      for (int i = 0; i < steps.Count && !isKilled; i++) {
        Step step = steps[i];
        if (t < step.at) continue;
        if (step.tween != null) {
          step.tween.Update(t - step.at - step.tween.elapsed);
        } else if (!step.fired) {
          step.fired = true;
          Fire(step.callback);
        }
      }
      return t >= duration;
    }
  }
}
