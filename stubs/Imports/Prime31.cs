// Stand-in for the Prime31 plug-ins' namespace: the game only imports it (using Prime31) and uses nothing from it.
namespace Prime31
{
  internal static class Imported
  {
  }
}
