// The start's scenes: the builder of each scene in the build settings, registered with the engine.
using UnityEngine;

public static class Scenes
{
  public static void Register()
  {
    Engine.RegisterScene(0, "Main", MainScene.Build);
    Engine.RegisterScene(1, "Game", GameScene.Build);
  }
}
