// The telescope's space of the scene "Game".
using UnityEngine;

public static class SpaceBuilder
{
  public static SpaceController Build(Transform parent)
  {
    var space = new GameObject("Space");
    space.transform.SetParent(parent, false);
    space.SetActive(false);
    var layer = new GameObject("Layer").AddComponent<SpaceLayerBase>();
    layer.transform.SetParent(space.transform, false);
    layer.tiles = new SpaceTileBaseGroup[0];
    var controller = space.AddComponent<SpaceController>();
    controller.spaceLayerBases.Add(layer);
    controller.coordiateCtrl = space.AddComponent<CoordinateController>();
    controller.starParticles = new GameObject[0];
    return controller;
  }
}
