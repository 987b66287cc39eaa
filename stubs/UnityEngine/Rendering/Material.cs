// Engine stand-in: UnityEngine.Material: holds its colours by property name; no shader.
using System.Collections.Generic;

namespace UnityEngine
{
  public class Material : Object
  {
    readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

    internal Material() { }

    /// <summary>A copy of another material, with its values.</summary>
    public Material(Material source)
    {
      name = source.name;
      colors = new Dictionary<string, Color>(source.colors);
    }

    public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

    public Color GetColor(string propertyName)
    {
      Color color;
      return colors.TryGetValue(propertyName, out color) ? color : Color.white;
    }
  }
}
