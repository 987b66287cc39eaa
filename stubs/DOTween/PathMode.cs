// DOTween replacement: DG.Tweening.PathMode: how a path tween would orient its target (nothing here orients it).
namespace DG.Tweening {
  public enum PathMode {
    Full3D
  }
}
