// The space screens under UIRootController in scene 0: the space HUD (UIHUDController with its parts: the scan
// buttons, the nav and its compass, the nav dial, the detector, the filter switch, the target panel, the tutorial
// hints, the scan screen and the lock marks' pool), the mission list and the space dialogue; what they hold beyond
// what SceneKit.Wire makes of their fields, with the animators the code waits on.
using SolvoVik.Utilities.Animation;
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;
using UnityEngine.UI;

public static class SpaceUI
{
  public static void Build(UIRootController root)
  {
    var hudObj = SceneKit.Make("spaceHUD", root.transform, typeof(CanvasGroup), typeof(HUDGlitch), typeof(HUDRed), typeof(UISpaceHUDEntry),
      typeof(UIHUDController));
    UIHUDController hud = hudObj.GetComponent<UIHUDController>();
    root.spaceHUDCtrl = hud;
    hud.canvasGroup = hudObj.GetComponent<CanvasGroup>();
    // The compass stays up while the nav line (which hides whenever no finger is down) comes and goes.
    var compassRoot = SceneKit.Make("compassRoot", hudObj.transform);
    hud.navMoveCtrl = SceneKit.Make("navMove", hudObj.transform, typeof(LayoutElement), typeof(UINavMoveController)).GetComponent<UINavMoveController>();
    hud.navMoveCtrl.rectTrans = (RectTransform)hud.navMoveCtrl.transform;
    hud.navMoveCtrl.lineLayout = hud.navMoveCtrl.GetComponent<LayoutElement>();
    hud.navMoveCtrl.compassRoot = compassRoot;
    hud.navMoveCtrl.compass = SceneKit.Make("compass", compassRoot.transform).transform;
    hud.navMoveCtrl.degreeText = SceneKit.Make("degreeText", compassRoot.transform, typeof(Text)).GetComponent<Text>();
    SceneKit.Wire(hud.navMoveCtrl);
    hud.targetCtrl = SceneKit.Make("targetPanel", hudObj.transform, typeof(UI_SpaceHUD_MissionLoad), typeof(UISpaceHUDTargetController))
      .GetComponent<UISpaceHUDTargetController>();
    SceneKit.Wire(hud.targetCtrl.GetComponent<UI_SpaceHUD_MissionLoad>());
    SceneKit.Wire(hud.targetCtrl);
    SceneKit.Wire(hud);

    hud.missionInfoCollider.transform.SetParent(hud.missionInfoObj.transform, false);
    MenuUI.Label(hud.missionInfoObj, "MISSION");
    hudObj.GetComponent<UISpaceHUDEntry>().canvasGroup = hud.canvasGroup;
    hudObj.GetComponent<UISpaceHUDEntry>().filterObj = hud.filterCtrl.gameObject;
    SceneKit.Wire(hudObj.GetComponent<HUDRed>());
    hud.detectorCtrl.targetRectTransform.sizeDelta = new Vector2(200f, 200f);
    hud.filterCtrl.tutorialObj.transform.SetParent(hud.filterCtrl.transform, false);
    hud.navDialCtrl.targetDegreeText.transform.SetParent(hud.navDialCtrl.needleObj.transform, false);

    // The target panel: its loading animator enters IDLE (and updates the panel) once a target has loaded; each part
    // plays LOCKED, then UNLOCK into "NO MISSION", where it is ready.
    hud.targetCtrl.targetInfoAni.runtimeAnimatorController = new RuntimeAnimatorController()
      .AddState("IDLE").AddState("LOAD").AddState("WAITING", "IDLE").AddTransition("WAITING", "WAITING", "LOAD")
      .AddBehaviour(new StandardStateMachine());
    UISpaceHUDTargetItemBase[] items = { hud.targetCtrl.coordinateBase, hud.targetCtrl.sectionBase, hud.targetCtrl.zoneBase, hud.targetCtrl.filterBase };
    for (int i = 0; i < items.Length; i++)
    {
      items[i].dashboardType = (EnumTargetDashboard)i;
      items[i].animator.runtimeAnimatorController = new RuntimeAnimatorController()
        .AddState("NO MISSION").AddState("LOCKED").AddState("UNLOCK", "NO MISSION").AddBehaviour(new StandardStateMachine());
    }

    MenuUI.Label(hud.teachScanBtnTutorial, "Tap SCAN while a star is locked on.");
    MenuUI.Label(hud.teachScanBtnTutorialPC, "Press SCAN while a star is locked on.");
    MenuUI.Label(hud.navMovementTutorial, "Drag to move the telescope.");
    MenuUI.Label(hud.navMovementTutorialPC, "Use the arrow keys to move the telescope.");
    MenuUI.Label(hud.navMoveJoystick, "Use the stick to move the telescope.");
    MenuUI.Label(hud.repositionTutorial, "REPOSITION brings the telescope back.");
    MenuUI.Label(hud.missionTutorial, "Open your missions.");
    MenuUI.Label(hud.missionTutorialPad, "Press MISSION to open your missions.");
    MenuUI.Label(hud.navCoordinateTutorial, "Your coordinates.");
    MenuUI.Label(hud.targetCoordinateTutorial, "The target's coordinates.");
    MenuUI.Label(hud.navSectionTutorial, "Your section.");
    MenuUI.Label(hud.targetSectionTutorial, "The target's section.");
    MenuUI.Label(hud.detectorCtrl.idleObj, "DETECTOR");
    MenuUI.Label(hud.detectorCtrl.normalObj, "SIGNAL");
    MenuUI.Label(hud.detectorCtrl.closeObj, "SIGNAL CLOSE");
    MenuUI.Label(hud.filterCtrl.onObj, "FILTER ON");
    MenuUI.Label(hud.filterCtrl.offObj, "FILTER OFF");
    MenuUI.Label(hud.filterCtrl.tutorialObj, "Try the filter.");
    foreach (GameObject part in new[] { hud.detectorCtrl.idleObj, hud.detectorCtrl.normalObj, hud.detectorCtrl.closeObj, hud.filterCtrl.onObj,
      hud.filterCtrl.offObj, hud.filterCtrl.tutorialObj, hud.navDialCtrl.needleObj, hud.guideBtn, hud.blocker, hud.targetCoordinateTutorial,
      hud.navSectionTutorial, hud.targetSectionTutorial })
    {
      part.SetActive(false);
    }

    BuildStarScan(hudObj.transform);

    root.uiLockPool = SceneKit.Make<ObjectPool>("uiLockPool", hudObj.transform);
    root.uiLockPool.poolPrefab = SceneKit.Prefab("lock", p => {
      SceneKit.Wire(p.AddComponent<UILockBase>());
      MenuUI.Label(SceneKit.Make("lockText", p.transform), "LOCK");
    });

    root.missionDialogCtrl = SceneKit.Make<UIMissionDialogController>("missionDialog", root.transform);
    root.missionDialogCtrl.tutorialNextBtn.transform.SetParent(root.missionDialogCtrl.tutorialObj.transform, false);
    root.spaceDialogueText = SceneKit.Make("spaceDialogue", root.transform, typeof(Text)).GetComponent<Text>();
  }

  /// <summary>
  /// The scan screen, hidden until a scan: planet slots, the status line, and its animator. A dead star goes
  /// ScanBad, a signal ScanOther, planets ScanGood into WaitNumEffect (while the scores count) and then ScanGoodWin or
  /// ScanGoodFail; each ends in StarScanEnd, whose exit closes the screen. A state lasts a second.
  /// </summary>
  static void BuildStarScan(Transform hud)
  {
    var scanObj = SceneKit.Make("starScan", hud, typeof(Animator), typeof(UIStarScanController));
    UIStarScanController scan = scanObj.GetComponent<UIStarScanController>();
    Animator animator = scanObj.GetComponent<Animator>();
    animator.runtimeAnimatorController = new RuntimeAnimatorController()
      .AddState("Idle").AddState("ScanBad", "StarScanEnd").AddState("ScanOther", "StarScanEnd").AddState("ScanGood", "WaitNumEffect")
      .AddState("WaitNumEffect").AddState("ScanGoodWin", "StarScanEnd").AddState("ScanGoodFail", "StarScanEnd").AddState("StarScanEnd", "Idle")
      .AddBehaviour(new StandardStateMachine());
    scan.exos = new System.Collections.Generic.List<ExoBase>();
    for (int i = 0; i < 8; i++)
    {
      scan.exos.Add(SceneKit.Make<ExoBase>("exo" + (i + 1), scanObj.transform));
      scan.exos[i].gameObject.SetActive(false);
    }
    SceneKit.Wire(scan);
    scan.scanProcessText.text = "SCAN";
    scan.textCtrl.scanAnimator = animator;
    scanObj.SetActive(false);
  }
}
