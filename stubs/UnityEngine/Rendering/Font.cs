// Engine stand-in: UnityEngine.Font: a font by name; no glyphs.
namespace UnityEngine
{
  public sealed class Font : Object
  {
  }
}
