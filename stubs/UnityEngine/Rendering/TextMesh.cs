// Engine stand-in: UnityEngine.TextMesh: holds its text and colour.
namespace UnityEngine
{
  public sealed class TextMesh : Component
  {
    public string text { get; set; } = string.Empty;

    public Color color { get; set; } = Color.white;
  }
}
