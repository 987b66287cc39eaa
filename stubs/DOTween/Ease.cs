// DOTween replacement: DG.Tweening.Ease, the easing curves that Tweener.Evaluate applies.
namespace DG.Tweening {
  public enum Ease {
    Linear,
    InOutSine,
    OutQuad
  }
}
