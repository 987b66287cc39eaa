// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRootController : TSRootBehaviour<UIRootController> {
  public List<string> missionList = new List<string>();
  public MainMenuController mainMenuController;
  public SolvoVik.Utilities.ObjectPools.ObjectPool uiLockPool;
  public UIAboutUsController aboutUsCtrl;
  public UIDatabaseController databaseCtrl;
  public UIExtendPacksController extendPackCtrl;
  public UIHUDController spaceHUDCtrl;
  public UIHeadphonesController headphonesCtrl;
  public UILanguageController languageCtrl;
  public UILoaderController loaderCtrl;
  public UIMissionDialogController missionDialogCtrl;
  public UIModeController modeController;
  public UINotificationController notificationCtrl;
  public UINotificationFullController notificationFullCtrl;
  public UIOptionController optionCtrl;
  public UIPaywallController paywallCtrl;
  public UIRoomHUDController roomHUDCtrl;
  public UISelectController selectCtrl;
  public UIShopController shopCtrl;
  public UIUnlockController unlockCtrl;
  public int charOfLine;
  public void FadeToBlack(bool p0, float p1, Action p2, bool p3) { throw new System.NotImplementedException(); }
  public void FadeToColor(Color p0, bool p1, float p2, Action p3, bool p4) { throw new System.NotImplementedException(); }
  public void MainMenuEnd() { throw new System.NotImplementedException(); }
  public void ShowOffSpaceDialogueRealTime() { throw new System.NotImplementedException(); }
  public void ShowRoomHUD(bool p0, bool p1, bool p2) { throw new System.NotImplementedException(); }
  public void ShowSpaceDiaglogueRealTime(List<StoryReportData> p0, float p1) { throw new System.NotImplementedException(); }
  public void ShowStoryReportDialog(List<StoryReportData> p0, bool p1, Action p2, EnumDialogTransferIcon p3) { throw new System.NotImplementedException(); }
}
