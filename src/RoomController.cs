// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoomController : UnityEngine.MonoBehaviour {
  public AvatarController heroCtrl;
  public AvatarController heroineCtrl;
  public bool canMoveCamera;
  public void DoneTutorialRoomProp() { throw new System.NotImplementedException(); }
}
