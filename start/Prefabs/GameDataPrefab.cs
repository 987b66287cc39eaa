// The game data prefab MainController instantiates: GameDataController with its tuning values and its star pools.
using UnityEngine;

public static class GameDataPrefab
{
  public static GameObject Build()
  {
    return SceneKit.Prefab("GameData", p => SceneKit.Wire(p.AddComponent<GameDataController>()));
  }
}
