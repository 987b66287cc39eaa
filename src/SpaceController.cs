/*
 * Drives the scrolling space view by turning touch drags and platform directional input into
 * forces on every layer in spaceLayerBases. Layer 0 is the main layer, and its position drives
 * coordinate HUD events and tile refreshes. Update catches touch starts; FixedUpdate handles drag
 * movement, tiles, coordinates, detector HUD, the timed hint section and the Android back button.
 * LateUpdate positions the detector's decoy stars. canMoveCamera gates input and is cleared while
 * the exit confirmation is open. ResetSpace rebuilds layer state from saved progress.
 */
using UnityEngine;
using System.Collections.Generic;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Communication;

public class SpaceController : TSBaseBehaviour 
{
	/// <summary>
	/// Raised from OnCameraMove with Began, Moved and Ended phases; it carries the raw directional
	/// input vector, not a position.
	/// </summary>
	public event System.Action<TouchPhase, Vector3> userKeyboardCallback;
	/// <summary>
	/// Carries touch positions converted to UI camera world space; Ended is sent with Vector3.zero
	/// on every Update frame that has no touch.
	/// </summary>
	public event System.Action<TouchPhase, Vector3> userTouchCallback;
	/// <summary>
	/// Raised from FixedUpdateMainLayerPos after the main layer moves or a refresh is forced.
	/// </summary>
	public event System.Action<CoordinateInfo> updateMainLayerCallback;

	/// <summary>
	/// Seconds, counted in fixed steps, that must pass outside the hint area before the hint
	/// section fires; the timer also resets to this value.
	/// </summary>
	private const float hintSectionTimeMax = 11;

	public CoordinateController coordiateCtrl;
	[HideInInspector]
	public Camera cacheUICamera;

	public List<SpaceLayerBase> spaceLayerBases = new List<SpaceLayerBase>();

	private Vector3 originTouchPos;
	private bool isMove;

	private bool _CanMoveCam;
	private Vector3 lastMainLayerPos;
	private Vector3 lastUpdateMainLayerPos;
	private bool forceUpdateCoordinateHUD;

	private bool enableDetector;
	private StarBaseData detectorTarget;
	private int detectorStarKey;
	private float detectorConfusTimer;
	private List<StarBaseData> detectorConfusStars = new List<StarBaseData>();

	private bool finalMissionResetCamPos = true;

	[HideInInspector]
	public CoordinateInfo lastCoordinateInfo;

	public bool enableHintSection;
	public bool isShowHintSection;
	public float hintSectionTime;

	public GameObject[] starParticles;

	/// <summary>
	/// Setting this to true also blocks the Android back button check for 0.1 s. For example, when
	/// the exit dialog closes, a press in the next frames does not reopen it straight away.
	/// </summary>
	public bool canMoveCamera 
	{
		get
		{
			return _CanMoveCam;
		}
		set
		{
			_CanMoveCam = value;
			// Coroutines can only start on an active object; when inactive, enableAndroidBackBtn
			// keeps its current value.
			if (_CanMoveCam && this.gameObject.activeInHierarchy)
			{
				enableAndroidBackBtn = false;
				StartCoroutine(
					TSUtil.WaitForSeconds(
					0.1f,
					()=>{
						enableAndroidBackBtn = true;
					}));
			}
		}
	}

	private bool enableAndroidBackBtn = true;

	private void Awake()
	{
		// Cached once and used to turn touch screen positions into world and viewport coordinates.
		cacheUICamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
		if(cacheUICamera == null)
		{
			Debug.LogError("SpaceController cacheUICamera null");
		}
		// Needs at least one layer; seeding both positions here keeps the first fixed step from
		// firing a HUD event or tile refresh when nothing has moved.
		lastMainLayerPos = spaceLayerBases[0].cacheTrans.position;
		this.lastUpdateMainLayerPos = spaceLayerBases[0].cacheTrans.position;
	}

	private void Update()
	{
		// Touch starts are read per frame here so a Began phase is not missed on frames without a
		// fixed step; the drag itself is applied in FixedUpdate.
		UpdateCameraMove();

		Singleton<HintV2Manager>.Instance.OnUpdate();
	}

	private void LateUpdate()
	{
		UpdateDetector();
	}

	private void FixedUpdate()
	{
		FixedUpdateMainLayerPos();
		FixedUpdateCameraMove();
		FixedUpdateDetector();
		FixedUpdateHintSection();
		FixedUpdateAndroidBackBtnDown();

		// The hint manager's fixed update runs only while movement is allowed, but its per-frame
		// OnUpdate always runs.
		if(canMoveCamera)
		{
			Singleton<HintV2Manager>.Instance.OnFixedUpdate();
		}
	}

	private void OnEnable()
	{
		// Subscribed on enable and removed on disable, so the handlers only fire while this view
		// is active.
		Singleton<PlatformControllerManager>.Instance.onSpaceMove += OnCameraMove;
		Singleton<PlatformControllerManager>.Instance.onQuit += OnBackBtnClick;
	}

	private void OnDisable()
	{
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onSpaceMove -= OnCameraMove;
		}

		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onQuit -= OnBackBtnClick;
		}
	}

	/// <summary>
	/// True while a directional input sequence is in progress: the first non-zero vector reports
	/// Began without moving, and later ones move the layers and report Moved.
	/// </summary>
	private bool isKeyboardMove = false;
	private void OnCameraMove(Vector3 vec)
	{
		if(canMoveCamera)
		{
			// Only x and y are checked. A vector with both zero reports Ended each time it arrives
			// while movement is allowed, even if no sequence had begun.
			if (vec.x != 0 || vec.y != 0)
			{
				if(!isKeyboardMove)
				{
					isKeyboardMove = true;
					CallUserKeyboardCallback(TouchPhase.Began, vec);
				} else
				{
					// Uses camSpeed and camDrag, which ResetSpace sets per control type, instead
					// of the touch speed and drag.
					CameraMove(vec,camSpeed,camDrag);
					CallUserKeyboardCallback(TouchPhase.Moved, vec);
				}
			} else 
			{
				isKeyboardMove = false;
				CallUserKeyboardCallback(TouchPhase.Ended, vec);
			}
		}
	}

	private void OnBackBtnClick(bool isDown)
	{
		// isDown is not read, so any onQuit event while movement is allowed opens the exit
		// confirmation.
		if(canMoveCamera)
		{
			BackToMainMenu();
		}
	}

	private void FixedUpdateAndroidBackBtnDown()
	{
		// enableAndroidBackBtn is false for 0.1 s after movement is turned back on.
		if (canMoveCamera && enableAndroidBackBtn && Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
		{
			BackToMainMenu();
		}
	}

	private void BackToMainMenu()
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);
		// Both back paths check canMoveCamera, so turning it off stops a second dialog from
		// opening. The callback turns movement back on for either answer before acting on yes.
		canMoveCamera = false;
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm(
			ConstValue.LOCKEY_EXITMAIN,
			ConstValue.SYSTEM_AVATAR_IMG,
			ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
			(isYes)=>{
				canMoveCamera = true;
				if(isYes)
				{
					TSRootBehaviour<MainController>.Instance.BackToMainMenu();
				}
		});
	}

	public void Init()
	{
		foreach(SpaceLayerBase spaceLayer in spaceLayerBases)
		{
			spaceLayer.Init();
		}

		// Layers are initialized while this object is still active, and then the object is hidden
		// until something else activates it.
		cacheGameObj.SetActive(false);
	}

	private void UpdateCameraMove()
	{
		if (Input.touchCount > 0)
		{
			Touch touch0 = Input.GetTouch(0);
			// A drag starts only when movement is allowed, the first touch has just begun, and no
			// UI element is selected in the EventSystem; the start point is kept in screen pixels.
			if (canMoveCamera && touch0.phase == TouchPhase.Began && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
			{
				originTouchPos = new Vector3(touch0.position.x, touch0.position.y, 0);
				isMove = true;

				CallUserTouchCallback(TouchPhase.Began, this.cacheUICamera.ScreenToWorldPoint(originTouchPos));
			}
		} else {
			// With no touch, dragging stops and an Ended touch event is sent every frame, not just
			// once.
			isMove = false;
			CallUserTouchCallback(TouchPhase.Ended, Vector3.zero);
		}
	}

	private void FixedUpdateCameraMove()
	{
		if (canMoveCamera && isMove)
		{
			if (Input.touchCount <= 0)
			{
				return;
			}

			Touch touch0 = Input.GetTouch(0);
			Vector3 checkPos = new Vector3(touch0.position.x, touch0.position.y, 0);

			// Uses the offset from the touch start, not from the last step, so a finger held away
			// from its start keeps pushing the layers each fixed step. On a 1080-pixel-wide view,
			// a 108-pixel drag gives about 0.1 on x.
			Vector3 vec = this.cacheUICamera.ScreenToViewportPoint(checkPos - originTouchPos);
			CameraMove(vec, TSRootBehaviour<GameDataController>.Instance.spaceCamMouseSpeed, TSRootBehaviour<GameDataController>.Instance.spaceCamMouseDrag);
			
			CallUserTouchCallback(TouchPhase.Moved, this.cacheUICamera.ScreenToWorldPoint(checkPos));
		}

		// Besides when their layer wraps them, tiles refresh only after the main layer has moved at
		// least the configured distance (compared squared) since the last refresh; this runs even
		// without input, so drift and MoveToPosition also trigger it.
		Vector3 checkDis = lastUpdateMainLayerPos - spaceLayerBases[0].cacheTrans.position;

		if (checkDis.sqrMagnitude >= TSRootBehaviour<GameDataController>.Instance.sqrUpdateLayerDis)
		{
			this.lastUpdateMainLayerPos = spaceLayerBases[0].cacheTrans.position;
			foreach (SpaceLayerBase spaceLayer in spaceLayerBases)
			{
				spaceLayer.UpdateTiles();
			}
		}
	}

	/// <summary>
	/// Directional input defaults, used until ResetSpace loads the joystick or keyboard values.
	/// </summary>
	private float camSpeed = 90;
	private float camDrag = 4;
	/// <summary>
	/// Each axis is clamped to plus or minus spaceCamMoveDeltaMax and then scaled. With a max of
	/// 0.2 and speed 90, an x of 0.5 becomes 0.2, giving a force of -18 on x. The negated force
	/// goes to every layer with the same drag, so content moves against the input direction.
	/// </summary>
	private void CameraMove(Vector3 vec, float speed, float drag)
	{
		float maxDelta = TSRootBehaviour<GameDataController>.Instance.spaceCamMoveDeltaMax;
		if (vec.x >= maxDelta)
		{
			vec.x = maxDelta;
		}
		else if (vec.x <= -maxDelta)
		{
			vec.x = -maxDelta;
		}

		if(vec.y >= maxDelta)
		{
			vec.y = maxDelta;
		}
		else if(vec.y <= -maxDelta)
		{
			vec.y = -maxDelta;
		}
		
		Vector3 movePoint = new Vector3(vec.x * speed, vec.y * speed, 0);
		foreach (SpaceLayerBase spaceLayer in spaceLayerBases)
		{
			spaceLayer.AddForce(-movePoint, drag);
		}
	}

	private void FixedUpdateMainLayerPos()
	{
		// Vector3.Equals is an exact comparison, so any change to the main layer position, or a
		// forced request, recomputes coordinates and notifies listeners, and the force flag is
		// then cleared.
		if (forceUpdateCoordinateHUD || !lastMainLayerPos.Equals(spaceLayerBases[0].cacheTrans.position))
		{
			forceUpdateCoordinateHUD = false;

			lastMainLayerPos = spaceLayerBases[0].cacheTrans.position;

			// get coordinate info
			lastCoordinateInfo = coordiateCtrl.GetCoordinateInfoForSpace();
			CallUpdateMainLayerCallback(lastCoordinateInfo);
		}
	}

	private void FixedUpdateHintSection()
	{
		// While enabled, a countdown runs only when no hint is pending. After 11 s of fixed steps
		// outside the hint area the hint becomes pending. The next fixed step with movement
		// allowed then shows the tutorial and dialogue for 5 s and restarts the timer.
		if (enableHintSection)
		{
			if (isShowHintSection && canMoveCamera)
			{
				Singleton<AnalyticManager>.Instance.SendHintSection(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);

				float showTime = 5;
				TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.repositionTutorial.SetActive(true);

				// Cancelling first leaves only one pending hide, so a repeated hint always stays
				// up for the full 5 s.
				this.CancelInvoke("DisableSpaceHUDRepositionTutorial");
				this.Invoke("DisableSpaceHUDRepositionTutorial", showTime);

				TSRootBehaviour<UIRootController>.Instance.ShowSpaceDiaglogueRealTime(
					Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas("HintSection_1"),
					showTime);
				hintSectionTime = hintSectionTimeMax;
				isShowHintSection = false;
			} else {
				if (!isShowHintSection)
				{
					// A null lastCoordinateInfo counts as outside the hint area, so the countdown
					// also runs before the first coordinate update.
					if(lastCoordinateInfo == null || !lastCoordinateInfo.areaLocKey.Equals(ConstValue.HINT_SECTION_COORDIATELOCKEY))
					{
						hintSectionTime -= Time.fixedDeltaTime;
						if (hintSectionTime <= 0)
						{
							hintSectionTime = hintSectionTimeMax;
							isShowHintSection = true;
						}
					} else
					{
						// Being inside the hint area resets the countdown, so it needs 11 s in a
						// row outside.
						hintSectionTime = hintSectionTimeMax;
					}
				}
				else
				{
					// A pending hint waits while movement is blocked, and the timer is held at its
					// maximum.
					hintSectionTime = hintSectionTimeMax;
				}
			}
		}
	}

	private void DisableSpaceHUDRepositionTutorial()
	{
		TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.repositionTutorial.SetActive(false);
	}

	private void UpdateDetector()
	{
		if(enableDetector && detectorTarget != null && TSRootBehaviour<GameController>.Instance.onSetDetectorConfusStarsPos != null)
		{
			// Scales the HUD target rect height by 9.6 per 1920; for example, a height of 192
			// gives 0.96.
			float starHeight = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.targetRectTransform.rect.height / 1920f * 9.6f;
			//檢查新偵測用星球位置
			TSRootBehaviour<GameController>.Instance.onSetDetectorConfusStarsPos(detectorConfusStars, starHeight);
		}
	}

	// 星球偵測
	private void FixedUpdateDetector()
	{
		if(enableDetector)
		{
			if (detectorTarget != null && detectorTarget.starBase != null)
			{
				StarBase target = detectorTarget.starBase;
				// Distances are compared squared. Inside the close distance, the Detector_1
				// dialogue plays once per target key, because detectorStarKey remembers the last
				// key announced. Between the close and normal distances the HUD shows NORMAL;
				// beyond both, the HUD state is left as it was.
				if(target.nowSqrDis <= TSRootBehaviour<GameDataController>.Instance.sqrDetectorCloseDis)
				{
					TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.ShowDetector(EnumHUDDetector.CLOSE);

					if(detectorStarKey != detectorTarget.starKey)
					{
						detectorStarKey = detectorTarget.starKey;
						TSRootBehaviour<UIRootController>.Instance.ShowSpaceDiaglogueRealTime(
							Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas("Detector_1"),3);
					}
					
				} else if(target.nowSqrDis <= TSRootBehaviour<GameDataController>.Instance.sqrDetectorDis)
				{
					TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.ShowDetector(EnumHUDDetector.NORMAL);
				}
			} else
			{
				// With no target the HUD shows IDLE; with detection off it is set to NOTHING on
				// every fixed step.
				TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.ShowDetector(EnumHUDDetector.IDLE);
			}
		} else {
			TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.ShowDetector(EnumHUDDetector.NOTHING);
		}
	}

	public void ResetSpace()
	{
		// Forces a coordinate HUD refresh. Then each layer receives the mission flags from saved
		// progress, frees its star pool and rebuilds its tiles, in that order, so the tiles are
		// built for the new mission state.
		forceUpdateCoordinateHUD = true;
		bool enableLastMission = (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.FINAL_MISSION) 
			&& Singleton<SaveInfoManager>.Instance.playerInfo.postMode == EnumPostMode.NORMAL);

		bool enableTutorialScanAgain = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_SCAN_AGAIN);
		bool enableHintFirstStar = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_FIRSTSTAR);

		foreach(SpaceLayerBase spaceLayer in spaceLayerBases)
		{
			spaceLayer.ResetMissionState(enableLastMission, enableTutorialScanAgain, enableHintFirstStar);
			spaceLayer.FreeAllStarPool();
			spaceLayer.UpdateTiles();
		}

		ResetHintSection();

		// finalMissionResetCamPos lets this recentering happen only on the first ResetSpace in
		// this object's lifetime where the final mission condition holds.
		if(enableLastMission && finalMissionResetCamPos)
		{
			finalMissionResetCamPos = false;
			ResetPosition();
		}

		// Each particle object is hidden first, and only indices 0 to 3 can be shown again when
		// their mission group check passes; any later entries stay hidden.
		for (int index = 0; index < starParticles.Length; index++)
		{
			starParticles[index].SetActive(false);
			switch (index)
			{
				case 0:
					if (Singleton<SaveInfoManager>.Instance.CheckMissionGroup("M1_2"))
					{
						starParticles[index].SetActive(true);
					}
					break;
				case 1:
					if (Singleton<SaveInfoManager>.Instance.CheckMissionGroup("M1_3"))
					{
						starParticles[index].SetActive(true);
					}
					break;
				case 2:
					if (Singleton<SaveInfoManager>.Instance.CheckMissionGroup("M1_4"))
					{
						starParticles[index].SetActive(true);
					}
					break;
				case 3:
					if (Singleton<SaveInfoManager>.Instance.CheckMissionGroup("M1_5"))
					{
						starParticles[index].SetActive(true);
					}
					break;
			}
		}

		// Any control type other than JOYSTICK gets the keyboard speed and drag.
		if(Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
		{
			camSpeed = TSRootBehaviour<GameDataController>.Instance.spaceCamJoystickSpeed;
			camDrag = TSRootBehaviour<GameDataController>.Instance.spaceCamJoystickDrag;
		} else {
			camSpeed = TSRootBehaviour<GameDataController>.Instance.spaceCamKeyboardSpeed;
			camDrag = TSRootBehaviour<GameDataController>.Instance.spaceCamKeyboardDrag;
		}
	}

	public void UpdateAllTiles()
	{
		foreach(SpaceLayerBase spaceLayer in spaceLayerBases)
		{
			spaceLayer.UpdateTiles();
		}
	}

	public void FreeAllStarPool()
	{
		foreach(SpaceLayerBase spaceLayer in spaceLayerBases)
		{
			spaceLayer.FreeAllStarPool();
		}
	}

	/// <summary>
	/// 檢查偵測是否開啟
	/// </summary>
	public void ResetDetectorEnable()
	{
		enableDetector = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_DETECTOR);
	}

	public void EnableDetector(bool enable)
	{
		enableDetector = enable;
		// The HUD is set to NOTHING right away, whatever the new value.
		TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.ShowDetector(EnumHUDDetector.NOTHING);
	}

	public void ResetDetector()
	{
        // Without a running hint process or a target star, the detector is cleared.
        if (Singleton<HintV2Manager>.Instance.hintV2Info.isProcess == false || Singleton<HintV2Manager>.Instance.targetStarBaseData == null)
        {
            CleanDetector();

            return;
        }

		//偵測 - 重置 target 星球
		detectorTarget = Singleton<HintV2Manager>.Instance.targetStarBaseData;
		StarGoogleData targetGoogleData = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(detectorTarget.starId);
			
		// detect is the total number of stars to track, including the target; 0 turns detection
		// off for this star.
		if(targetGoogleData.detect == 0)
		{
			CleanDetector();
			return;
		}
		//把自己先丟進去
		detectorConfusStars.Clear();
		detectorConfusStars.Add(detectorTarget);
		GetConfusStars(detectorTarget, detectorConfusStars, targetGoogleData);
		// Set to -1 so the close-range dialogue can play for the new target.
		detectorStarKey = -1;
	}

	/// <summary>
	/// 關掉偵測
	/// </summary>
	public void CleanDetector()
	{
		detectorTarget = null;
		detectorStarKey = -1;
		detectorConfusStars.Clear();
	}

	public void ResetHintSection(bool forceDisable = false)
	{
		if(forceDisable)
		{
			// forceDisable ignores saved progress; otherwise the flag follows the HINT_SECTION
			// progress check.
			enableHintSection = false;
		} else 
		{
			enableHintSection = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_SECTION);
		}
	}

	/// <summary>
	/// 註冊 space 的觸控點事件
	/// </summary>
	/// <param name="registerFunc"></param>
	public void RegisterUserTouchCallback(System.Action<TouchPhase, Vector3> registerFunc)
	{
		userTouchCallback += registerFunc;
	}

	/// <summary>
	/// 解除註冊 space 的觸控點事件
	/// </summary>
	/// <param name="registerFunc"></param>
	public void DeregisterUserTouchCallback(System.Action<TouchPhase, Vector3> registerFunc)
	{
		userTouchCallback -= registerFunc;
	}

	/// <summary>
	/// call space 的觸控點事件
	/// </summary>
	/// <param name="touchPhase"></param>
	/// <param name="pos"></param>
	public void CallUserTouchCallback(TouchPhase touchPhase, Vector3 pos)
	{
		// The Call methods do nothing when no listener is registered.
		if (userTouchCallback != null)
			userTouchCallback(touchPhase, pos);
	}

	/// <summary>
	/// 註冊 space 的鍵盤事件
	/// </summary>
	/// <param name="registerFunc"></param>
	public void RegisterUserKeyboardCallback(System.Action<TouchPhase, Vector3> registerFunc)
	{
		userKeyboardCallback += registerFunc;
	}

	/// <summary>
	/// 解除註冊 space 的鍵盤事件
	/// </summary>
	/// <param name="registerFunc"></param>
	public void DeregisterUserKeyboardCallback(System.Action<TouchPhase, Vector3> registerFunc)
	{
		userKeyboardCallback -= registerFunc;
	}

	/// <summary>
	/// call space 的鍵盤事件
	/// </summary>
	/// <param name="touchPhase"></param>
	/// <param name="pos"></param>
	public void CallUserKeyboardCallback(TouchPhase touchPhase, Vector3 pos)
	{
		if (userKeyboardCallback != null)
			userKeyboardCallback(touchPhase, pos);
	}

	public void RegisterUpdateMainLayerCallback(System.Action<CoordinateInfo> registerCallback)
	{
		updateMainLayerCallback += registerCallback;
	}

	public void DeregisterUpdateMainLayerCallback(System.Action<CoordinateInfo> registerCallback)
	{
		updateMainLayerCallback -= registerCallback;
	}

	public void CallUpdateMainLayerCallback(CoordinateInfo info)
	{
		if (updateMainLayerCallback != null)
			updateMainLayerCallback(info);
	}

	public void ResetPosition()
	{
		// Every layer moves to the origin at once, and the next FixedUpdate then sees the main
		// layer change.
		for (int index = 0; index < spaceLayerBases.Count; index++)
		{
			spaceLayerBases[index].cacheTrans.localPosition = Vector3.zero;
		}
	}

	public void MoveToPosition(Vector3 pos, System.Action callback)
	{
		// All layers get the same target, but only layer 0 gets the callback, so it fires once,
		// from the main layer.
		for (int index = 0; index < spaceLayerBases.Count; index++)
		{
			if (index == 0)
			{
				spaceLayerBases[index].MoveToPos(pos, callback);
			}
			else
			{
				spaceLayerBases[index].MoveToPos(pos, null);
			}
		}
	}

	/// <summary>
	/// 透過 starKey 來搜尋 StarBaseData
	/// </summary>
	/// <returns>The star base data.</returns>
	/// <param name="starKey">Star key 可以算出星球的real，或是考古的虛擬座標</param>
	public StarBaseData GetStarBaseData(int starKey)
	{
		// Searches the layers in order and returns the first match, so an earlier layer wins when
		// a key appears in several; returns null when no layer has it.
		StarBaseData rs = null;
		for (int index = 0; index < spaceLayerBases.Count; index++)
		{
			rs = spaceLayerBases[index].GetStarBaseData(starKey);
			if (rs != null)
			{
				return rs;
			}
		}
		return null;
	}

	/// <summary>
	/// 透過 starId(支線星球的id) 來搜尋 StarBaseData
	/// </summary>
	/// <returns>The star base data.</returns>
	/// <param name="starId"></param>
	public StarBaseData GetStarBaseData(string starId)
	{
		SpaceLayerBase layerBase = null;
		return GetStarBaseData(starId, out layerBase);
	}

	/// <summary>
	/// 透過 starId(支線星球的id) 來搜尋 StarBaseData
	/// </summary>
	/// <returns>The star base data.</returns>
	/// <param name="starId"></param>
	public StarBaseData GetStarBaseData(string starId, out SpaceLayerBase layerBase)
	{
		StarBaseData rs = null;
		// layerBase stays null when no layer has the id.
		layerBase = null;
		for (int index = 0; index < spaceLayerBases.Count; index++)
		{
			rs = spaceLayerBases[index].GetStarBaseData(starId);
			if (rs != null)
			{
				layerBase = spaceLayerBases[index];
				return rs;
			}
		}
		return null;
	}

	public CoordinateInfo GetCoordinateInfoForMissionHint(Vector3 checkPos)
	{
		// Adds this object's local position to checkPos before the lookup.
		Vector3 targetPos = checkPos + this.cacheTrans.localPosition;
		return coordiateCtrl.GetCoordinateInfoForMissionHint(targetPos);
	}

	public SpaceTileBase GetSpaceTileBase(StarBaseData starBaseData)
	{
		SpaceTileBase rs = null;
		for (int index = 0; index < spaceLayerBases.Count; index++)
		{
			rs = spaceLayerBases[index].GetTileBaseData(starBaseData);
			if (rs != null)
			{
				return rs;
			}
		}

		return null;
	}

	public void GetConfusStars(StarBaseData target, List<StarBaseData> getList, StarGoogleData targetGoogleData)
	{
		for (int index = 0; index < spaceLayerBases.Count; index++)
		{
			// The cap is checked before each layer. With detect 4, if the target plus 3 stars are
			// already listed after layer 0, later layers are skipped.
			if (getList.Count >= targetGoogleData.detect)
			{
				break;
			}

			spaceLayerBases[index].GetClosedStars(target, getList, targetGoogleData);
		}
	}

	public void ForceUpdateCoordinateHUD()
	{
		// The flag is used on the next FixedUpdate, which sends a coordinate event even if the
		// main layer has not moved.
		forceUpdateCoordinateHUD = true;
	}
}
