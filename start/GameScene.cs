// The scene "Game", loaded on top of scene 0: the object named "GameController" with the ship's room and the
// telescope's space.
using UnityEngine;

public static class GameScene
{
  public static void Build()
  {
    var game = new GameObject("GameController").AddComponent<GameController>();
    game.roomCtrl = RoomBuilder.Build(game.transform);
    game.spaceCtrl = SpaceBuilder.Build(game.transform);
  }
}
