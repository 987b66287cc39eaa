// Engine stand-in: the asset types the UI holds (Sprite, Material, Font), as bare placeholders until the renderer stand-ins bring their own; drop this file when they do.
namespace UnityEngine
{
  public sealed class Sprite : Object
  {
    public Rect rect { get; internal set; }
  }

  public class Material : Object
  {
    internal Material() { }

    public Material(Material source) { }
  }

  public sealed class Font : Object
  {
  }
}
