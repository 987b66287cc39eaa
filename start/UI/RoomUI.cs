// The room's screens under UIRootController in scene 0: the room HUD, the story dialog, About Us and the database;
// what they hold beyond what SceneKit.Wire makes of their fields.
using UnityEngine;
using UnityEngine.UI;

public static class RoomUI
{
  public static void Build(UIRootController root)
  {
    var hud = SceneKit.Make("roomHUD", root.transform, typeof(HUDGlitch), typeof(UIRoomHUDController));
    root.roomHUDCtrl = hud.GetComponent<UIRoomHUDController>();
    SceneKit.Wire(root.roomHUDCtrl);
  }
}
