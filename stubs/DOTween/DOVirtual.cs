// DOTween replacement: DG.Tweening.DOVirtual, tweens of a value that no object holds, handed to a callback on each update.
namespace DG.Tweening {
  public static class DOVirtual {
    public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) {
      float value = from;
      return Tweener.To(null, () => value, x => {
        value = x;
        onVirtualUpdate(value);
      }, to, duration);
    }
  }
}
