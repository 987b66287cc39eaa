// Engine stand-in: UnityEngine.UI.Image: holds its sprite and fill; SetNativeSize sizes it to the sprite.
namespace UnityEngine.UI
{
  public class Image : MaskableGraphic
  {
    public enum Type { Simple, Sliced, Tiled, Filled }

    float m_FillAmount = 1f;

    public Sprite sprite { get; set; }

    public Type type { get; set; }

    public float fillAmount
    {
      get { return m_FillAmount; }
      set { m_FillAmount = Mathf.Clamp01(value); }
    }

    public virtual void SetNativeSize()
    {
      if (sprite == null) return;
      rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
    }
  }
}
