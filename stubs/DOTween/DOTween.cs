// DOTween replacement: DG.Tweening.DOTween, the entry point: new sequences and Clear.
namespace DG.Tweening {
  public static class DOTween {
    public static Sequence Sequence() {
      return new Sequence();
    }

    /// <summary>Kills every tween without callbacks; destroy also resets DOTween, as on a fresh start.</summary>
    public static void Clear(bool destroy) {
      DOTweenComponent.Clear(destroy);
    }
  }
}
