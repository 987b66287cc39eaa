// Engine stand-in: UnityEngine.Renderer: holds whether it draws and its sorting; nothing is drawn.
namespace UnityEngine
{
  public class Renderer : Component
  {
    public bool enabled { get; set; } = true;

    public int sortingLayerID { get; set; }

    public int sortingOrder { get; set; }
  }
}
