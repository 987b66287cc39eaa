// The stars' art that the game loads by path (Resources "SpaceStars/<starId>", ResourceManager.GetSpaceStar): for each
// star of the stars sheet, a prefab holding StarBase with its picture.
using UnityEngine;

public static class SpaceAssets
{
  static readonly string[] starIds = {
    "DeadStarSmallBlue", "T_AtlasDebris_Dark", "M5_EarthMoon", "S_Special_CanisMajor", "S_Special_CatsEye",
    "DeadStarBigRed", "DeadStarPlanetGrey", "ExoStarYellow", "M1_UnknownSignal", "BgStarWhite", "M1_OceanPlanet",
    "M1_HiddenSignal", "M4_StrongSignal",
  };

  public static void Register()
  {
    foreach (string starId in starIds)
    {
      string path = "SpaceStars/" + starId;
      Engine.RegisterResource(path, SceneKit.Prefab(starId, star => {
        StarBase starBase = star.AddComponent<StarBase>();
        starBase.starPic = new GameObject("pic").AddComponent<SpriteRenderer>();
        starBase.starPic.transform.SetParent(star.transform, false);
        starBase.starPic.sprite = Resources.Load<Sprite>(path);
      }));
    }
  }
}
