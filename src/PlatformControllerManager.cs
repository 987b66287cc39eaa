// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlatformControllerManager : SolvoVik.Utilities.Singleton<PlatformControllerManager> {
  public Action<Vector3> onSpaceMove;
  public Action<bool> onAboutUsDown;
  public Action<bool> onAchievement;
  public Action<bool> onDatabaseDown;
  public Action<bool> onFilterDown;
  public Action<bool> onGameCenter;
  public Action<bool> onLastTab;
  public Action<bool> onLeaderboard;
  public Action<bool> onMissionDown;
  public Action<bool> onNextDown;
  public Action<bool> onNextTab;
  public Action<bool> onQuit;
  public Action<bool> onRepositionDown;
  public Action<bool> onRoomDown;
  public Action<bool> onScanDown;
  public Action<bool> onSettingDown;
  public Action<bool> onShopDown;
  public Action<bool> onSpaceDown;
  public Action<bool> onSteamIAPDown;
  public EnumPlatformControl nowControl;
  public EventSystem eventSystem;
  public bool AndroidBackBtnDown() { throw new System.NotImplementedException(); }
  public void CleanSelectObj() { throw new System.NotImplementedException(); }
  public void DeregisterOnBackDown(Action<bool> p0) { throw new System.NotImplementedException(); }
  public void DeregisterOnSubmit(Action<bool> p0) { throw new System.NotImplementedException(); }
  public void PopSelectObject() { throw new System.NotImplementedException(); }
  public void PushSelectObject() { throw new System.NotImplementedException(); }
  public void RegisterOnBackDown(Action<bool> p0) { throw new System.NotImplementedException(); }
  public void RegisterOnSubmit(Action<bool> p0) { throw new System.NotImplementedException(); }
  public void SetSelectObject(GameObject p0) { throw new System.NotImplementedException(); }
  public void SetSelectTableInteractable(GameObject p0, bool p1) { throw new System.NotImplementedException(); }
}
