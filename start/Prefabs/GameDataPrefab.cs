// The game data prefab MainController instantiates: GameDataController with its tuning values, the guided hint's
// setting for each difficulty, and its star pools (a star: StarBase with its name and lock controllers and a picture;
// a star's name: a TextMesh).
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;

public static class GameDataPrefab
{
  public static GameObject Build()
  {
    return SceneKit.Prefab("GameData", p => {
      GameDataController gameData = p.AddComponent<GameDataController>();
      gameData.starPool = Pool("starPool", p.transform, SceneKit.Prefab("Star", star => {
        StarBase starBase = star.AddComponent<StarBase>();
        star.AddComponent<StarNameController>();
        star.AddComponent<StarLockController>();
        starBase.starPic = new GameObject("pic").AddComponent<SpriteRenderer>();
        starBase.starPic.transform.SetParent(star.transform, false);
      }));
      gameData.starNamePool = Pool("starNamePool", p.transform, SceneKit.Prefab("StarName", name => {
        name.AddComponent<TextMesh>();
        name.AddComponent<SortingGroup>();
      }));
      gameData.lockColor = new Color(0.3f, 1f, 0.6f);
      gameData.missionColor = new Color(1f, 0.8f, 0.2f);
      gameData.alertColor = new Color(1f, 0.2f, 0.2f);

      // Story: the direction from the start, the guide soon. Normal: the direction after a while, then the guide.
      // Explorer: only the direction, late.
      gameData.veryEasyHintV2Setting = Mode(20, 30, 20, 30, 10, 1800, Hint(true, false), Hint(true, true), Hint(true, true));
      gameData.easyHintV2Setting = Mode(60, 90, 60, 90, 20, 3600, Hint(false, false), Hint(true, false), Hint(true, true));
      gameData.hardHintV2Setting = Mode(120, 180, 120, 180, 40, 7200, Hint(false, false), Hint(false, false), Hint(true, false));
      gameData.pc2Setting = Mode(60, 90, 60, 90, 20, 3600, Hint(false, false), Hint(true, false), Hint(true, true));
      gameData.pc3Setting = Mode(120, 180, 120, 180, 40, 7200, Hint(false, false), Hint(false, false), Hint(true, false));
      SceneKit.Wire(gameData);
    });
  }

  static ObjectPool Pool(string name, Transform parent, GameObject prefab)
  {
    ObjectPool pool = new GameObject(name).AddComponent<ObjectPool>();
    pool.transform.SetParent(parent, false);
    pool.poolPrefab = prefab;
    return pool;
  }

  static ModeSetting Mode(float state2Min, float state2Max, float state3Min, float state3Max, float guideCooldown, double remindSec, params HintV2Setting[] states)
  {
    return new ModeSetting {
      hintV2Setting = states,
      directMinTime = 0.5f,
      directMaxTime = 0.5f,
      lockState2MinTime = state2Min,
      lockState2MaxTime = state2Max,
      lockState3MinTime = state3Min,
      lockState3MaxTime = state3Max,
      guideBtnCooldown = guideCooldown,
      foundStarIntervalSec = remindSec,
    };
  }

  static HintV2Setting Hint(bool showDirection, bool showGuideBtn)
  {
    return new HintV2Setting { showDirection = showDirection, showGuideBtn = showGuideBtn };
  }
}
