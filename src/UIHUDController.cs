/*
 * Drives the in-space HUD. On-screen buttons and PlatformControllerManager key events both lead
 * into the same back, scan, mission, reposition and filter handlers. Key events are ignored while
 * the canvas alpha is 0 or the camera is locked, unless a tutorial flag allows them. Show decides
 * which HUD pieces are visible for a tutorial level. StartGameTutorial stores a callback in
 * tutorialCallback, the mission and filter handlers invoke it later, and EndGameTutorial clears
 * it, so Start must come before End for the same progress. A fixed-step countdown shows the
 * mission hint again while no target is tracked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SolvoVik.Utilities.MultiPlatform;
using System;
using SolvoVik.Utilities;

public class UIHUDController : TSBaseBehaviour {
    public GameObject backBtn;
    /// <summary>
    /// Picks the controller by platform on every read: PC gets scanPCCtrl and every other platform
    /// gets scanMobileCtrl. Both fields must therefore be assigned.
    /// </summary>
    public UIScanBtnController scanCtrl
    {
        get
        {
            if (SolvoVik.Utilities.MultiPlatform.PlatformManager.nowPlatform == SolvoVik.Utilities.MultiPlatform.EnumPlatform.PC)
            {
                return scanPCCtrl;
            }
            else
            {
                return scanMobileCtrl;
            }
        }
    }
    public UIScanBtnController scanMobileCtrl;
    public UIScanBtnController scanPCCtrl;
    public GameObject missionInfoObj;
    public GameObject missionInfoCollider;
    public UINavMoveController navMoveCtrl;
    public Button repositionBtn;
    public UINavDialController navDialCtrl;
    public UIDetectorCtrl detectorCtrl;
    public UIFilterController filterCtrl;
    public GameObject blocker;
    public CanvasGroup crosshairGroup;
    public UISpaceHUDTargetController targetCtrl;
    public GameObject guideBtn;

    [Header("Tutorial")]
    public Text counterText;
    public GameObject teachScanBtnTutorial;
    public GameObject teachScanBtnTutorialPC;
    public GameObject navMovementTutorial;
    public GameObject navMovementTutorialPC;
    public GameObject navMoveJoystick;
    public GameObject repositionTutorial;
    public GameObject missionTutorial;
    public GameObject missionTutorialPad;
    public GameObject navCoordinateTutorial;
    public GameObject navSectionTutorial;
    public GameObject targetCoordinateTutorial;
    public GameObject targetSectionTutorial;

    public CanvasGroup canvasGroup;
    private Tweener canvasTw;
    /// <summary>
    /// Raised only after a confirmed reposition, inside the fade-to-black callback. Whether it has
    /// subscribers also sets the last argument passed to ShowConfirm.
    /// </summary>
    public event System.Action RepositionBtnClick;

    /// <summary>
    /// Set by StartGameTutorial for the mission and filter steps. It is invoked after the mission
    /// dialog closes or on each filter toggle, and EndGameTutorial clears it.
    /// </summary>
    private System.Action tutorialCallback;

    [HideInInspector]
    public HUDGlitch hudGlitch;
    UISpaceHUDEntry entryEffect;

    /// <summary>
    /// Seconds left before the mission hint is shown while enableRemindNoTarget is true.
    /// FixedUpdate counts it down, and StartRemindNoTarget reloads it from
    /// GameDataController.remindNoTargetCD.
    /// </summary>
    private float remindNoTargetTimer = 0f;
    private bool enableRemindNoTarget = false;
    /// <summary>
    /// True from the start of the mission tutorial until its first dialog callback. The HUD entry
    /// callback in Show reads it to show the mission hint once the entry effect finishes.
    /// </summary>
    private bool missionTutorialShow = false;

    /// <summary>
    /// Lets the scan, mission, reposition and filter keys work while the camera is locked. Show
    /// clears it on every call and sets it only for the REPOSITION and SCAN levels.
    /// </summary>
    private bool isTutorial = false;
    private bool isMissionTutorial = false;
    private bool isFilterTutorial = false;

    /// <summary>
    /// Both scan controllers are hidden before the platform-selected one is initialised, so Show
    /// only has to activate scanCtrl later. HUDGlitch and UISpaceHUDEntry must be on this same
    /// object, because Show uses them directly.
    /// </summary>
    void Awake()
    {
        SolvoVik.Utilities.EventTriggerListener.Get(backBtn).onClick = OnBackBtnClick;

		scanMobileCtrl.gameObject.SetActive(false);
		scanPCCtrl.gameObject.SetActive(false);
		scanCtrl.Init(OnScanBtnClick);
        SolvoVik.Utilities.EventTriggerListener.Get(missionInfoCollider).onClick = OnMissionBtnClick;
        repositionBtn.onClick.AddListener(OnRepositionClick);

        hudGlitch = GetComponent<HUDGlitch>();

        entryEffect = GetComponent<UISpaceHUDEntry>();

        filterCtrl.Init(OnFilterToggle);
    }

    /// <summary>
    /// Subscribes to the platform key events each time the HUD becomes active, and OnDisable
    /// removes them, so the handlers fire only while the HUD is enabled.
    /// </summary>
    void OnEnable()
    {
        Singleton<PlatformControllerManager>.Instance.onRoomDown += OnRoomDown;
		Singleton<PlatformControllerManager>.Instance.onScanDown += OnScanDown;
        Singleton<PlatformControllerManager>.Instance.onMissionDown += OnMissionDown;
		Singleton<PlatformControllerManager>.Instance.onRepositionDown += OnRepositionDown;
        Singleton<PlatformControllerManager>.Instance.onFilterDown += OnFilterDown;
    }


    void OnDisable()
    {
		// Each removal is guarded by applicationIsInstance. When it is false, the unsubscription
		// is skipped instead of going through Instance.
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onRoomDown -= OnRoomDown;
		}
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onScanDown -= OnScanDown;
		}
		if(Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onMissionDown -= OnMissionDown;
		}
		if(Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onRepositionDown -= OnRepositionDown;
		}
		if(Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onFilterDown -= OnFilterDown;
		}
    }

    void FixedUpdate()
    {
        FixedUpdateRemindNoTarget();
    }


    #region Platform Input

    /// <summary>
    /// Key equivalent of the back button, with no tutorial override. It needs the camera to be
    /// movable, the back button active in the hierarchy, and a HUD alpha other than 0.
    /// </summary>
    private void OnRoomDown(bool isDown)
    {
        // Debug here resolves to the global wrapper class, not UnityEngine.Debug. The message
        // prints only when isDeverloping is true and DEF_DISABLE_DEBUGLOG is not defined.
        Debug.Log("@@ OnRoomDown");
        if (TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera)
        {
            if (backBtn.activeInHierarchy && canvasGroup.alpha != 0)
            {
                OnBackBtnClick(backBtn);
            }
        }
    }

    private void OnScanDown(bool isDown)
    {
        Debug.Log("@@ OnScanDown");
        // During a tutorial level the scan key works even with the camera locked, but
        // scanCtrl.canScan must still allow it.
        if (isTutorial || TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera)
        {
            if (scanCtrl.canScan && canvasGroup.alpha != 0)
            {
                OnScanBtnClick();
            }
        }
    }

    private void OnMissionDown(bool isDown)
    {
        Debug.Log("@@ OnMissionDown");
        // The mission tutorial flag also unlocks this key, so the player can open the mission list
        // while the camera is locked.
        if (isTutorial || isMissionTutorial || TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera)
        {
            if (missionInfoObj.activeInHierarchy && canvasGroup.alpha != 0)
            {
                OnMissionBtnClick(missionInfoCollider);
            }
        }
    }

    private void OnRepositionDown(bool isDown)
    {
        Debug.Log("@@ OnRepositionDown");
        if (isTutorial || TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera)
        {
            if (repositionBtn.gameObject.activeInHierarchy && canvasGroup.alpha != 0)
            {
                OnRepositionClick();
            }
        }
    }

    private void OnFilterDown(bool isDown)
    {
        Debug.Log("@@ OnFilterDown");
        // Outside tutorials the filter key also needs ENABLE_FILTER progress. It goes through
        // filterCtrl.OnToggleClick rather than calling OnFilterToggle directly.
        if (isTutorial || isFilterTutorial || (TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera && Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_FILTER)))
        {
            if (filterCtrl.gameObject.activeInHierarchy && canvasGroup.alpha != 0)
            {
                filterCtrl.OnToggleClick();
            }
        }
    }

    #endregion

    #region Show/Hide
    /// <summary>
    /// Hides every HUD element first, then turns on the set for the given level; the default MAX
    /// gives the regular play layout. With isShow false, only the HUD object itself is deactivated.
    /// </summary>
    public void Show(bool isShow, EnumTutorialLv tutorialLv = EnumTutorialLv.MAX)
    {
        isTutorial = false;
		if (isShow)
		{            
			cacheGameObj.SetActive(true);
            missionInfoObj.SetActive(false);
			scanCtrl.gameObject.SetActive(false);
			scanMobileCtrl.gameObject.SetActive(false);
			scanPCCtrl.gameObject.SetActive(false);
			repositionBtn.gameObject.SetActive(false);
			backBtn.SetActive(false);
			navDialCtrl.gameObject.SetActive(false);
            TSRootBehaviour<GameController>.Instance.spaceCtrl.EnableDetector(false);
            filterCtrl.gameObject.SetActive(false);
            filterCtrl.ShowTutorial(false);

			blocker.SetActive(false);
			counterText.gameObject.SetActive(false);
			teachScanBtnTutorial.SetActive(false);
			teachScanBtnTutorialPC.SetActive(false);
			navMovementTutorial.SetActive(false);
			navMovementTutorialPC.SetActive(false);
			navMoveJoystick.SetActive(false);
			repositionTutorial.SetActive(false);
			ShowMissionTutorial(false);
			navCoordinateTutorial.SetActive(false);

            targetCtrl.gameObject.SetActive(false);
            guideBtn.SetActive(false);
            navMoveCtrl.ResetNavmove();

			switch (tutorialLv)
			{
			case EnumTutorialLv.MOVE:
				counterText.gameObject.SetActive(true);
				TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.SetCounterAlpha(0.5f);
                //移動教學

                switch (PlatformManager.nowPlatform)
                {
                    case EnumPlatform.MOBILE:
                        navMovementTutorial.SetActive(true);
                        break;
					case EnumPlatform.PC:
						// On PC the movement hint follows the active control scheme: joystick
						// users get the pad version and everyone else the keyboard version.
						if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
						{
							navMoveJoystick.SetActive(true);
						}
						else
						{
							navMovementTutorialPC.SetActive(true);
						}
                        break;
                    default:
                        break;
                }

                break;
			
			case EnumTutorialLv.REPOSITION:
				//移動教學過關			
				isTutorial = true;
				repositionBtn.gameObject.SetActive(true);
				repositionTutorial.SetActive(true);
				break;

			case EnumTutorialLv.SCAN:
				isTutorial = true;
				switch (PlatformManager.nowPlatform)
                {
                    case EnumPlatform.MOBILE:
				        teachScanBtnTutorial.SetActive(true);
                        break;
                    case EnumPlatform.PC:
				        teachScanBtnTutorialPC.SetActive(true);
                        break;
                    default:
                        break;
                }
				scanCtrl.gameObject.SetActive(true);
				repositionBtn.gameObject.SetActive(true);
				break;

			case EnumTutorialLv.SCAN_AGAIN:
			// These levels show scan and reposition without setting isTutorial, so their keys
			// still need canMoveCamera.
			case EnumTutorialLv.SCAN_SUCCESS:
				scanCtrl.gameObject.SetActive(true);
				repositionBtn.gameObject.SetActive(true);
				break;
			
			case EnumTutorialLv.MAX:
			default:
				//正式關
                missionInfoObj.SetActive(true);
				scanCtrl.gameObject.SetActive(true);
				repositionBtn.gameObject.SetActive(true);
				navDialCtrl.gameObject.SetActive(true);
				backBtn.SetActive(true);
                targetCtrl.gameObject.SetActive(true);
				
                // The filter toggle is shown only once ENABLE_FILTER progress is reached, and its
                // on or off state follows GameController.enableFilter.
                bool isFilterEnabled = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_FILTER);

                if (isFilterEnabled)
                {
                    filterCtrl.ShowToggle(TSRootBehaviour<GameController>.Instance.enableFilter);
                }
			
				//一定要放在最後
				entryEffect.HUDEntry(isFilterEnabled, ()=>
				{
					// Runs when the entry effect completes. It shows the pending mission hint,
					// restores the detector and the hint UI, and re-evaluates the PC movement hint
					// unless the mission tutorial is running.
					if(missionTutorialShow)
					{
						ShowMissionTutorial(true);
					}
					TSRootBehaviour<GameController>.Instance.spaceCtrl.ResetDetectorEnable();
					SolvoVik.Utilities.Singleton<HintV2Manager>.Instance.ShowHintV2UI();

					if(!isMissionTutorial)
					{
						ResetTutorialSpaceMove();
					}					
				});
				break;
			}
		}
		else
		{
			cacheGameObj.SetActive(false);
		}

        // The glitch runs only when showing with ENABLE_BLACKOUT progress and the object is
        // active. Hiding, or showing without that progress, always turns the glitch off.
        if(isShow && Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT))
		{
			if(cacheGameObj.activeSelf)
			{
				hudGlitch.ExecuteGlitch(true);
			}
		}
		else
		{
			hudGlitch.ExecuteGlitch(false);
		}
    }

	/// <summary>
	/// On PC with TUTORIAL_SPACEMOVE progress, shows the movement hint that matches the current
	/// control; otherwise it hides that hint. Only the chosen object is touched, so the other keeps
	/// its previous state.
	/// </summary>
	private void ResetTutorialSpaceMove()
	{
		GameObject moveTutorial = null;
		
		if(Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
		{
			moveTutorial = navMoveJoystick;
		}
		else
		{
			moveTutorial = navMovementTutorialPC;
		}

		if(PlatformManager.nowPlatform == EnumPlatform.PC && Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_SPACEMOVE))
		{
			moveTutorial.SetActive(true);
		}
		else
		{
			moveTutorial.SetActive(false);
		}
	}

    /// <summary>
    /// Applies the target alpha immediately. An alpha of 0 also makes every key handler ignore
    /// input.
    /// </summary>
    public void FadeHUD(float from, float to, float duration)
    {
        canvasGroup.alpha = to;
    }

    /// <summary>
    /// Starts a tutorial step by progress id. TUTORIAL_DETECTOR invokes the callback at once,
    /// MISSION and FILTER store it for later, and other values do nothing.
    /// </summary>
    public void StartGameTutorial(EnumGameProgress progress, System.Action callback)
    {
        switch (progress)
        {
            case EnumGameProgress.TUTORIAL_MISSION:
                //移動教學結束
				navMovementTutorial.SetActive(false);
                navMovementTutorialPC.SetActive(false);
                navMoveJoystick.SetActive(false);
                isMissionTutorial = true;
                enableRemindNoTarget = false;
                blocker.SetActive(true);
                // The blocker covers the HUD and the mission button is raised above it. The old
                // sibling index is captured so the first dialog callback can restore the original
                // order.
                int oldIdx = missionInfoObj.transform.GetSiblingIndex();
                missionInfoObj.transform.SetAsLastSibling();
                missionTutorialShow = true;
                tutorialCallback = callback;
                // Only the first and last of the six callbacks do work: the first lifts the
                // blocker and hides the hint, and the last ends the mission tutorial.
                TSRootBehaviour<UIRootController>.Instance.missionDialogCtrl.MissionTutorialInit(() => { 
                    blocker.SetActive(false);//關閉擋板
                    missionInfoObj.transform.SetSiblingIndex(oldIdx);//恢復下層按鈕
                    ShowMissionTutorial(false);
                    missionTutorialShow = false;
                }, () => { 
                }, () => { 
                }, () => { 
                }, () => { 
                }, () => { 
                    //任務結束
                    TSRootBehaviour<UIRootController>.Instance.missionDialogCtrl.MissionTutorialEnd();
                });
                break;

            case EnumGameProgress.TUTORIAL_DETECTOR:
                if (callback != null)
                {
                    callback();
                }
                break;

            case EnumGameProgress.TUTORIAL_FILTER:
                isFilterTutorial = true;
                blocker.SetActive(true);
                // Raised above the blocker. EndGameTutorial later sends it to the first sibling
                // position, not back to its previous index.
                filterCtrl.transform.SetAsLastSibling();                
                filterCtrl.gameObject.SetActive(true);
                filterCtrl.ShowToggle(TSRootBehaviour<GameController>.Instance.enableFilter);
                filterCtrl.ShowTutorial(true);
                tutorialCallback = callback;
                break;
        }
    }


    /// <summary>
    /// Undoes the matching StartGameTutorial step and clears tutorialCallback. Ending the mission
    /// step also re-evaluates the PC movement hint.
    /// </summary>
    public void EndGameTutorial(EnumGameProgress progress)
    {
        switch (progress)
        {
            case EnumGameProgress.TUTORIAL_MISSION:
                isMissionTutorial = false;
                tutorialCallback = null;
                ResetTutorialSpaceMove();
                break;

            case EnumGameProgress.TUTORIAL_DETECTOR:

                tutorialCallback = null;
                break;

            case EnumGameProgress.TUTORIAL_FILTER:
                isFilterTutorial = false;
                blocker.SetActive(false);
                filterCtrl.transform.SetAsFirstSibling();
                filterCtrl.ShowTutorial(false);
                tutorialCallback = null;
                break;
        }
    }



    /// <summary>
    /// Tweens the crosshair alpha to 1 or 0 over 0.15 seconds.
    /// </summary>
    public void FadeCrosshair(bool isFadeIn)
    {
        if (isFadeIn)
        {
            crosshairGroup.DOFade(1f,0.15f);
        }
        else
        {
            crosshairGroup.DOFade(0f,0.15f);
        }
    }

    /// <summary>
    /// Color is a struct, so it is copied, only its alpha is changed, and the copy is written back.
    /// </summary>
    public void SetCounterAlpha(float alpha)
    {
        Color color = counterText.color;
        color.a = alpha;
        counterText.color = color;
    }

    /// <summary>
    /// Formats to two decimals, so 3.14159 shows as 3.14 and 5 shows as 5.00.
    /// </summary>
    public void SetCounterText(float sec)
    {
        counterText.text = string.Format("{0:0.00}", sec);
    }

    /// <summary>
    /// Each pair of hints follows its own progress flag: the coordinate hints use HINT_NAI_DIAL and
    /// the section hints use HINT_TARGET_SECTION.
    /// </summary>
    public void ResetInGameTutorialUI()
    {
        navCoordinateTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_NAI_DIAL));
        targetCoordinateTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_NAI_DIAL));

        navSectionTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_TARGET_SECTION));
        targetSectionTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_TARGET_SECTION));            
    }

    /// <summary>
    /// HUDRed must be on the same object; without it an error is logged and nothing else happens.
    /// </summary>
    public void EnableHUDHotEffect()
    {
        HUDRed hudRed = GetComponent<HUDRed>();
        if (null == hudRed)
        {
            Debug.LogError("EnableHUDHotEffect hudRed null");
            return;
        }
        hudRed.SetHot();
    }
    #endregion

    /// <summary>
    /// While enabled, the timer keeps falling and the hint is requested on every fixed step once it
    /// reaches 0, until the flag is cleared. For example, with remindNoTargetCD 10 and a fixed step
    /// of 0.02, the hint first appears after 500 steps.
    /// </summary>
    private void FixedUpdateRemindNoTarget()
    {
        if (enableRemindNoTarget)
        {
            remindNoTargetTimer -= Time.fixedDeltaTime;
            if (remindNoTargetTimer <= 0f)
            {
                ShowMissionTutorial(true);
            }
        }
    }

    private void StartRemindNoTarget()
    {
        enableRemindNoTarget = true;
        remindNoTargetTimer = TSRootBehaviour<GameDataController>.Instance.remindNoTargetCD;
    }

    /// <summary>
    /// With no hint in progress, clears the target and restarts the no-target countdown. Otherwise
    /// it stops the countdown, hides the hint and targets the hinted star.
    /// </summary>
    public void ResetHUDTarget()
    {
        if (!SolvoVik.Utilities.Singleton<HintV2Manager>.Instance.hintV2Info.isProcess)
        {
            targetCtrl.CleanTargetInfo();
            StartRemindNoTarget();
        }
        else
        {
            enableRemindNoTarget = false;
            ShowMissionTutorial(false);
            targetCtrl.SetTargetInfo(Singleton<HintV2Manager>.Instance.hintV2Info.nowStarId);
        }
    }

    /// <summary>
    /// Shows exactly one of the two hint objects, chosen by control scheme, or hides both.
    /// </summary>
    public void ShowMissionTutorial(bool isShow)
    {
        if(isShow)
        {
            if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
            {
                missionTutorial.SetActive(false);
                missionTutorialPad.SetActive(true);
            }
            else
            {
                missionTutorial.SetActive(true);
                missionTutorialPad.SetActive(false);
            }
        }
        else
        {
            missionTutorial.SetActive(false);
            missionTutorialPad.SetActive(false);
        }
    }

    #region CallBack

    /// <summary>
    /// Shared by the back button and OnRoomDown, and the obj argument is not read. It plays audio,
    /// sends analytics, closes the space dialogue and returns to the room.
    /// </summary>
    private void OnBackBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnBack_Click);
        Singleton<AnalyticManager>.Instance.SendBackRoom();
        TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();
        TSRootBehaviour<GameController>.Instance.BackRoom(false);
    }

    /// <summary>
    /// Reaches the scan effect through UIRootController.spaceHUDCtrl instead of this instance's own
    /// scanCtrl.
    /// </summary>
    private void OnScanBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnScan_Click);
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.scanCtrl.EffectScanDown();
        TSRootBehaviour<GameController>.Instance.ScanStar();
    }

    /// <summary>
    /// Locks the camera while the mission dialog is open. The CheckMission callback runs any
    /// pending tutorial callback and then unlocks the camera.
    /// </summary>
    private void OnMissionBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnMissionList_Click);
        Singleton<AnalyticManager>.Instance.SendSpaceMission(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
        TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();
        TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = false;

        ShowMissionTutorial(false);

        TSRootBehaviour<GameController>.Instance.CheckMission(false, () =>
		{
			if (tutorialCallback != null)
			{
				tutorialCallback();
			}
            TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = true;
		});
    }

    private void OnRepositionClick()
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);
		TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();
		Singleton<AnalyticManager>.Instance.SendReposition(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
		// The previous lock state is saved and restored as soon as the confirm dialog answers,
		// whether the answer is yes or no.
		bool saveMoveCam = TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera;
		TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = false;
		repositionTutorial.SetActive(false);
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm("UINotification_ConfirmContent", ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, (bool isYes) =>
			{
				TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = saveMoveCam;
                if(isYes)
                {
    				Singleton<AnalyticManager>.Instance.SendRepositionYes();
    				// Repositioning happens behind a half-second fade to black. GameController
    				// repositions first, then RepositionBtnClick subscribers run, and then the
    				// screen fades back.
    				TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true,0.5f, ()=>
    				{
                        TSRootBehaviour<GameController>.Instance.RepositionBtnClick();
                        if (RepositionBtnClick != null)
                        {
                            RepositionBtnClick();
                        }
					    TSRootBehaviour<UIRootController>.Instance.FadeToBlack(false,0.5f,null,true);
    				},true);
                }
			}
		,RepositionBtnClick != null);		        
    }

    /// <summary>
    /// Plays the blackout or normal filter sound and applies the filter after the camera effect
    /// finishes. The tutorial callback is invoked right away, before that effect completes.
    /// </summary>
    private void OnFilterToggle(bool isOn)
	{
		if(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT))
		{
		    TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.ButtonFilter_ClickBlockout);
		}
		else
		{
            TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.ButtonFilter_Click);
		}
		
        TSRootBehaviour<CameraGroupController>.Instance.EffectFilter(isOn,()=>
        {
            TSRootBehaviour<GameController>.Instance.enableFilter = isOn;
            TSRootBehaviour<GameController>.Instance.spaceCtrl.UpdateAllTiles();
            TSRootBehaviour<GameController>.Instance.spaceCtrl.ForceUpdateCoordinateHUD();
        });
        if (tutorialCallback != null)
        {
            tutorialCallback();
        }
    }
    #endregion
}
