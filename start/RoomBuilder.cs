// The ship's room of the scene "Game".
using UnityEngine;

public static class RoomBuilder
{
  public static RoomController Build(Transform parent)
  {
    var room = new GameObject("Room").AddComponent<RoomController>();
    room.transform.SetParent(parent, false);
    return room;
  }
}
