// DOTween replacement: the callbacks that tweens and sequences fire.
namespace DG.Tweening {
  public delegate void TweenCallback();

  public delegate void TweenCallback<in T>(T value);
}
