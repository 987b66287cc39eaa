// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : TSRootBehaviour<GameController> {
  public Action<List<StarBaseData>, float> onSetDetectorConfusStarsPos;
  public RoomController roomCtrl;
  public SpaceController spaceCtrl;
  public StarBase lockTarget;
  public bool CheckLockCoolDown(StarBase p0) { throw new System.NotImplementedException(); }
  public bool SetNewLockTarget(StarBase p0) { throw new System.NotImplementedException(); }
  public bool enableFilter;
  public bool isTutorial;
  public void BackRoom(bool p0) { throw new System.NotImplementedException(); }
  public void CheckMission(bool p0, Action p1) { throw new System.NotImplementedException(); }
  public void CheckStoryProgress(string p0, Action p1) { throw new System.NotImplementedException(); }
  public void CheckStoryProgress(string p0, Action p1, bool p2) { throw new System.NotImplementedException(); }
  public void CheckUnLockTarget(StarBase p0) { throw new System.NotImplementedException(); }
  public void EnterSpace() { throw new System.NotImplementedException(); }
  public void PreStartGame() { throw new System.NotImplementedException(); }
  public void RepositionBtnClick() { throw new System.NotImplementedException(); }
  public void ResetAllIAPProduct() { throw new System.NotImplementedException(); }
  public void ScanStar() { throw new System.NotImplementedException(); }
  public void SetRoomInteractionActive(bool p0) { throw new System.NotImplementedException(); }
  public void UpdateIAPProduct(EnumProduct p0, bool p1) { throw new System.NotImplementedException(); }
}
