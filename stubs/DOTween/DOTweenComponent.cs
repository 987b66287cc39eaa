// DOTween replacement: the hidden object whose Update moves every tween each frame, made on first use as DOTween's own is, and made again once Engine.Reset or DOTween.Clear has dropped it.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
  internal class DOTweenComponent : MonoBehaviour {
    static DOTweenComponent instance;
    readonly List<Tween> tweens = new List<Tween>();

    /// <summary>The running tweens; a new manager, with none, when the last one's object is gone.</summary>
    internal static List<Tween> Tweens {
      get {
        if (instance == null) {
          var go = new GameObject("[DOTween]");
          DontDestroyOnLoad(go);
          instance = go.AddComponent<DOTweenComponent>();
        }
        return instance.tweens;
      }
    }

    /// <summary>Kills every tween without callbacks; destroy also drops the manager, so the next tween makes a new one.</summary>
    internal static void Clear(bool destroy) {
      if (instance == null) return;
      foreach (Tween tween in instance.tweens) tween.isKilled = true;
      instance.tweens.Clear();
      if (!destroy) return;
      Destroy(instance.gameObject);
      instance = null;
    }

    void Update() {
      foreach (Tween tween in tweens.ToArray()) tween.Update(Time.deltaTime);
      tweens.RemoveAll(t => t.isKilled);
    }
  }
}
