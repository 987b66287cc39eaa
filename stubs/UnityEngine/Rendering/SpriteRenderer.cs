// Engine stand-in: UnityEngine.SpriteRenderer: holds its sprite and tint.
namespace UnityEngine
{
  public sealed class SpriteRenderer : Renderer
  {
    public Sprite sprite { get; set; }

    public Color color { get; set; } = Color.white;
  }
}
