// The start's scenes: the builder of each scene in the build settings, registered with the engine.
using UnityEngine;

public static class Scenes
{
  public static void Register()
  {
    Engine.RegisterScene(0, "Main", MainScene.Build);
    Engine.RegisterScene(1, "Game", GameScene.Build);
    // Assets the game loads by path (Resources): the slide cutscenes.
    foreach (EnumSlideName slide in System.Enum.GetValues(typeof(EnumSlideName)))
    {
      Engine.RegisterResource("Cutscenes/" + slide, SceneKit.Prefab(slide.ToString(), p => {
        p.AddComponent<CinemaDirector.Cutscene>().Duration = 3f;
        p.AddComponent<CutsceneTransition>();
      }));
    }
    SpaceAssets.Register();
  }
}
