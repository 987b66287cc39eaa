// Stand-in for the TinyJSON library's namespace: the game only imports it (using TinyJSON) and uses nothing from it.
namespace TinyJSON
{
  internal static class Imported
  {
  }
}
