// Stand-in for the TypeSafe runtime's InputAxis: an input axis or button name, as the generated SRInput lists them.
namespace TypeSafe
{
  public sealed class InputAxis
  {
    public InputAxis(string name)
    {
      Name = name;
    }

    public string Name { get; }
  }
}
