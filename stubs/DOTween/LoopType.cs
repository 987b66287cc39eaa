// DOTween replacement: DG.Tweening.LoopType: Restart starts each loop from the start, Yoyo goes back and forth.
namespace DG.Tweening {
  public enum LoopType {
    Restart,
    Yoyo
  }
}
