// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;

/// <summary>
/// The telescope's space: entering and leaving it, locking on and scanning stars, missions.
/// </summary>
public partial class GameController
{
  public Action<List<StarBaseData>, float> onSetDetectorConfusStarsPos;
  public StarBase lockTarget;
  public bool enableFilter;
  public bool CheckLockCoolDown(StarBase p0) { throw new System.NotImplementedException(); }
  public bool SetNewLockTarget(StarBase p0) { throw new System.NotImplementedException(); }
  public void BackRoom(bool p0) { throw new System.NotImplementedException(); }
  public void CheckMission(bool p0, Action p1) { throw new System.NotImplementedException(); }
  public void CheckUnLockTarget(StarBase p0) { throw new System.NotImplementedException(); }
  public void EnterSpace() { throw new System.NotImplementedException(); }
  public void RepositionBtnClick() { throw new System.NotImplementedException(); }
  public void ScanStar() { throw new System.NotImplementedException(); }
}
