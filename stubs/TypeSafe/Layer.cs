// Stand-in for the TypeSafe runtime's Layer: a layer's name and number, as the generated SRLayers lists them.
namespace TypeSafe
{
  public sealed class Layer
  {
    public Layer(string name, int index)
    {
      Name = name;
      Index = index;
    }

    public string Name { get; }

    public int Index { get; }
  }
}
