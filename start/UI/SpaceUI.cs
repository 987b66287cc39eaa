// The space screens under UIRootController in scene 0; what they hold beyond what SceneKit.Wire makes of their fields.
using UnityEngine;
using UnityEngine.UI;

public static class SpaceUI
{
  public static void Build(UIRootController root)
  {
  }
}
