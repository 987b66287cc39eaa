// Engine stand-in: UnityEngine.Texture and Texture2D: an image's size; no pixels.
namespace UnityEngine
{
  public class Texture : Object
  {
    public int width { get; internal set; }

    public int height { get; internal set; }
  }

  public class Texture2D : Texture
  {
    internal Texture2D() { }

    public Texture2D(int width, int height)
    {
      this.width = width;
      this.height = height;
    }
  }
}
