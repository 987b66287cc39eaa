// The telescope's space of the scene "Game": its layers of tiles holding the stars (each given by its place in space,
// which is 60 wide and 80 high and wraps around), the coordinates with their sections and zones, and the particles
// of the first missions' star groups.
using System.Collections.Generic;
using UnityEngine;

public static class SpaceBuilder
{
  const float Tile = 20f;
  const int Columns = 3, Rows = 4;

  static int starKey;

  public static SpaceController Build(Transform parent)
  {
    var space = new GameObject("Space");
    space.transform.SetParent(parent, false);
    space.SetActive(false);
    var controller = space.AddComponent<SpaceController>();
    starKey = 0;
    // The main layer comes first: the view's position is read from it. Its stars hide while the filter is on, which shows
    // the filter layer's instead.
    controller.spaceLayerBases.Add(Layer(space, "Stars", Columns, Rows, 1f, EnumSpaceLayerFilter.FILTER_OFF, EnumSpaceLayerMissionState.ALWAYS,
      EnumSpaceLayerStarsType.STARS,
      Star("ExoStarYellow", 8f, 3f), Star("DeadStarBigRed", 15f, 6f), Star("M1_OceanPlanet", 24f, 15f),
      Star("S_Special_CanisMajor", 33f, 47f), Star("DeadStarPlanetGrey", 35f, 65f), Star("M4_StrongSignal", 52f, 25f)));
    // The scan tutorial's stars by the origin: a dead one at the centre, planets a little to the right.
    controller.spaceLayerBases.Add(Layer(space, "TutorialStars", 1, 1, 1f, EnumSpaceLayerFilter.ALWAYS, EnumSpaceLayerMissionState.TUTORIAL,
      EnumSpaceLayerStarsType.STARS,
      Star(ConstValue.TUTORIAL_SCANFAIL_STARID, 0f, 0f), Star(ConstValue.TUTORIAL_SCANSUCCESS_STARID, 4f, 0f)));
    // The first mission's star, shown from the first star's hint on.
    controller.spaceLayerBases.Add(Layer(space, "FirstStar", Columns, Rows, 1f, EnumSpaceLayerFilter.FILTER_OFF, EnumSpaceLayerMissionState.FIRST_STAR_TUTORIAL,
      EnumSpaceLayerStarsType.STARS,
      Star("M1_UnknownSignal", 6f, 7f)));
    controller.spaceLayerBases.Add(Layer(space, "FilterStars", Columns, Rows, 1f, EnumSpaceLayerFilter.FILTER_ON, EnumSpaceLayerMissionState.ALWAYS,
      EnumSpaceLayerStarsType.STARS,
      Star("S_Special_CatsEye", 3f, 11f), Star("M1_HiddenSignal", 5f, 4f)));
    controller.spaceLayerBases.Add(Layer(space, "FinalStars", Columns, Rows, 1f, EnumSpaceLayerFilter.ALWAYS, EnumSpaceLayerMissionState.FINAL_ON,
      EnumSpaceLayerStarsType.STARS,
      Star(ConstValue.EARTH_STARID, 45f, 64f)));
    controller.spaceLayerBases.Add(Layer(space, "Background", Columns, Rows, 0.5f, EnumSpaceLayerFilter.ALWAYS, EnumSpaceLayerMissionState.ALWAYS,
      EnumSpaceLayerStarsType.BACKGROUND,
      Star("BgStarWhite", 3f, 14f), Star("BgStarWhite", 17f, 2f), Star("BgStarWhite", 28f, 33f), Star("BgStarWhite", 51f, 70f)));

    CoordinateController coordinate = space.AddComponent<CoordinateController>();
    coordinate.spaceSize = new Vector2(Columns * Tile, Rows * Tile);
    coordinate.areaSize = new Vector2(10f, 10f);
    coordinate.sectionLocKeys = new[] { "CoordiateBase_A1", "CoordiateBase_D7" };
    coordinate.zoneLocKeys = new[] { "CoordiateZone_Inner", "CoordiateZone_Outer" };
    controller.coordiateCtrl = coordinate;

    controller.starParticles = new GameObject[4];
    for (int i = 0; i < controller.starParticles.Length; i++)
    {
      controller.starParticles[i] = new GameObject("StarParticle" + (i + 2), typeof(ParticleSystem));
      controller.starParticles[i].transform.SetParent(space.transform, false);
    }
    return controller;
  }

  static StarBaseData Star(string starId, float x, float y)
  {
    return new StarBaseData { starId = starId, starKey = ++starKey, worldPos = new Vector3(x, y, 0f), picScale = Vector3.one };
  }

  /// <summary>A layer of columns x rows tiles; each star goes to the tile it lies in, as the tile's one group.</summary>
  static SpaceLayerBase Layer(GameObject space, string name, int columns, int rows, float speed, EnumSpaceLayerFilter filter,
    EnumSpaceLayerMissionState missionState, EnumSpaceLayerStarsType starsType, params StarBaseData[] stars)
  {
    var layer = new GameObject(name).AddComponent<SpaceLayerBase>();
    layer.transform.SetParent(space.transform, false);
    layer.widthOfTile = Tile;
    layer.heightOfTile = Tile;
    layer.layerSpeed = speed;
    layer.filterType = filter;
    layer.missionState = missionState;
    layer.layerStarsType = starsType;
    layer.tiles = new SpaceTileBaseGroup[columns];
    for (int x = 0; x < columns; x++)
    {
      layer.tiles[x] = new SpaceTileBaseGroup { verticals = new SpaceTileBase[rows] };
      for (int y = 0; y < rows; y++)
      {
        var tile = new GameObject(string.Format("Tile{0}_{1}", x, y)).AddComponent<SpaceTileBase>();
        tile.transform.SetParent(layer.transform, false);
        tile.transform.localPosition = new Vector3(x * Tile, y * Tile, 0f);
        var inTile = new List<StarBaseData>();
        foreach (StarBaseData star in stars)
        {
          if ((int)(star.worldPos.x / Tile) != x || (int)(star.worldPos.y / Tile) != y) continue;
          star.localPos = star.worldPos - tile.transform.localPosition;
          inTile.Add(star);
        }
        tile.starBaseDataGroups = new[] { new StarBaseDataGroup { center = new Vector2(Tile / 2, Tile / 2), starBaseDatas = inTile.ToArray() } };
        layer.tiles[x].verticals[y] = tile;
      }
    }
    return layer;
  }
}
