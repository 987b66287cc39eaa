// DOTween replacement: DG.Tweening.PathType: straight lines between the waypoints, or a Catmull-Rom curve through them.
namespace DG.Tweening {
  public enum PathType {
    Linear,
    CatmullRom
  }
}
