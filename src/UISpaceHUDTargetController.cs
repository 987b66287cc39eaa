/*
 * Drives the target panel of the space HUD. SetTargetInfo looks up a star's mission, star data and
 * coordinate info and fills the zone, section and X/Y texts, while CleanTargetInfo resets them to
 * the unknown placeholders and drops the stored target. OnSpaceMainLayerPosUpdate compares the
 * coordinates it is given with the stored target and sets each item animator's INSIDE flag. The
 * four item bases report readiness, and FixedUpdate triggers WAITING once all are ready.
 * SetTargetInfo arms isLoading so that a later ShowLoading fires LOAD on an initialized animator.
 */
using SolvoVik.Utilities.Animation;
using UnityEngine;
using UnityEngine.UI;
using System;
using SolvoVik.Utilities;

public class UISpaceHUDTargetController : MonoBehaviour {

	public Text coordinateText;
	public GameObject coordinateXYGroup;
	public Text coordinateX;
	public Text coordinateY;
	public Text sectionText;
	public Text zoneText;
	public Text filterText;
	public Text starTitleText;
	public Animator targetInfoAni;
	public Animator coordinatesAni;
	public Animator sectionAni;
	public Animator zoneAni;
	public Animator filterAni;
	public UISpaceHUDTargetItemBase coordinateBase;
	public UISpaceHUDTargetItemBase sectionBase;
	public UISpaceHUDTargetItemBase zoneBase;
	public UISpaceHUDTargetItemBase filterBase;

	/// <summary>
	/// The current target. A non-null coordinateInfo is what lets OnSpaceMainLayerPosUpdate compare
	/// positions, and CleanTargetInfo nulls all three.
	/// </summary>
	private MissionData missionData;
	private CoordinateInfo coordinateInfo;
	private SpaceLayerBase layerBase;

	private readonly string animatorLoad = "LOAD";
	private readonly string animatorWaiting = "WAITING";
	private readonly string animatorInside = "INSIDE";
	/// <summary>
	/// Set by a completed SetTargetInfo and consumed by ShowLoading, so LOAD fires once per new
	/// target.
	/// </summary>
	private bool isLoading = false;

	/// <summary>
	/// A sibling component on the same GameObject; it receives the mission title once a target
	/// resolves.
	/// </summary>
	private UI_SpaceHUD_MissionLoad missonLoadLink;

	private void Awake() {
		missonLoadLink = GetComponent<UI_SpaceHUD_MissionLoad>();
	}

	void OnEnable() {
		StandardStateMachine smb = targetInfoAni.GetBehaviour<StandardStateMachine>();
		// The handler is assigned rather than added, so enabling the component again replaces it
		// instead of stacking a second one.
		smb.onStateEnter = OnSMEnter;
		// Without player save data, the lock flags keep whatever values they held before.
		if (Singleton<SaveInfoManager>.Instance.playerInfo == null) {
			return;
		}
		// An item stays locked until its progress flag is reached. UISpaceHUDTargetItemBase reads
		// isLock when it is enabled.
		sectionBase.isLock = !Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.UI_TARGET_SECTION);
		zoneBase.isLock = !Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.UI_TARGET_ZONE);
		filterBase.isLock = !Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_FILTER);
	}

	private void FixedUpdate() {
		// This runs on every physics step while all four items are ready, so WAITING is set again
		// and again until an item drops its readiness.
		if (coordinateBase.isReady && sectionBase.isReady && zoneBase.isReady && filterBase.isReady) {
			targetInfoAni.SetTrigger(animatorWaiting);
		}
	}

	public void ShowLoading() {
		// If the animator is not yet initialized, isLoading stays true, so a later call can still
		// fire LOAD.
		if (isLoading && targetInfoAni.isInitialized) {
			targetInfoAni.SetTrigger(animatorLoad);
			isLoading = false;
		}
	}

	public void CleanTargetInfo() {
		// Only the title is localized; the other fields take the raw placeholder constants.
		starTitleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UISpaceHUD_MissionInfo_NoData");
		zoneText.text = ConstValue.MISSIONINFO_UNKNOW;
		sectionText.text = ConstValue.MISSIONINFO_UNKNOW;
		coordinateText.text = ConstValue.MISSIONINFO_UNKNOW;
		coordinateX.text = ConstValue.STAR_POS_UNKNOW;
		coordinateY.text = ConstValue.STAR_POS_UNKNOW;
		// Shows the single placeholder text and hides the X/Y pair, the reverse of what
		// SetTargetInfo does.
		coordinateText.gameObject.SetActive(true);
		coordinateXYGroup.SetActive(false);
		// With coordinateInfo null, the next position update clears every INSIDE flag.
		coordinateInfo = null;
		missionData = null;
		layerBase = null;
	}

	/// <summary>
	/// Each check returns early and leaves the fields as they were before the call, except
	/// missionData, layerBase and coordinateInfo, which may already hold the new, partial values;
	/// a missing mission row also clears coordinateInfo, so no target is matched against it.
	/// </summary>
	public void SetTargetInfo(string starId) {
		//Check MissionInfo
		MissionInfo missionInfo = Singleton<SaveInfoManager>.Instance.GetMissionInfo(starId);
		if (missionInfo == null) {
			Debug.Log("UISpaceHUDTargetController SetTargetInfo missionInfo is null");
			return;
		}

		//Check MissionData
		missionData = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(missionInfo.missionId);
		if (missionData == null) {
			Debug.LogError("UISpaceHUDTargetController SetTargetInfo missionData is null");
			coordinateInfo = null;
			return;
		}

		//Check StarBaseData
		StarBaseData starData = TSRootBehaviour<GameController>.Instance.spaceCtrl.GetStarBaseData(starId, out layerBase);
		if (starData == null) {
			Debug.LogError("UISpaceHUDTargetController SetTargetInfo starBaseData is null");
			return;
		}

		//Check CoordinateInfo
		coordinateInfo = TSRootBehaviour<GameController>.Instance.spaceCtrl.GetCoordinateInfoForMissionHint(starData.worldPos);
		if (coordinateInfo == null) {
			Debug.LogError("UISpaceHUDTargetController SetTargetInfo coordinateInfo is null");
			return;
		}

		//Set MissonLinker
		missonLoadLink.missionString = missionData.missionTitle;

		//Clean Text
		zoneText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(coordinateInfo.subAreaLocKey);
		sectionText.text = ConstValue.MISSIONINFO_UNKNOW;
		coordinateText.gameObject.SetActive(false);
		coordinateXYGroup.SetActive(true);
		coordinateX.text = ConstValue.STAR_POS_UNKNOW;
		coordinateY.text = ConstValue.STAR_POS_UNKNOW;

		//Set Text
		if (coordinateInfo != null) {
			// An empty area key means the place has no section, and the LOCKEY_NOSECTION text is
			// shown instead.
			if (coordinateInfo.areaLocKey.Equals(string.Empty)) {
				sectionText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_NOSECTION);
			} else {
				sectionText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(coordinateInfo.areaLocKey);
			}
			// Each axis is revealed on its own and only when the mission row gives a known
			// coordinate; otherwise the placeholder stays. For example, areaX 7 is shown as "07".
			if (!missionData.missionCoordinateX.Equals(ConstValue.STAR_POS_UNKNOW)) {
				coordinateX.text = string.Format("{0:00}", coordinateInfo.areaX);
			}
			if (!missionData.missionCoordinateY.Equals(ConstValue.STAR_POS_UNKNOW)) {
				coordinateY.text = string.Format("{0:00}", coordinateInfo.areaY);
			}
		}

		// Arms ShowLoading for this target.
		isLoading = true;
		//SussceForceUpdate
		TSRootBehaviour<GameController>.Instance.spaceCtrl.ForceUpdateCoordinateHUD();
	}

	public void OnSpaceMainLayerPosUpdate(CoordinateInfo nowCoordinates) {
		// If either side is null, the else branch clears all four INSIDE flags.
		if (nowCoordinates != null && coordinateInfo != null) {
			if (coordinatesAni.gameObject.activeInHierarchy) {
				// Coordinates count as inside only when both mission axes are known and both areaX
				// and areaY match. For example, a target at (3,5) with a current position of (3,6)
				// gives false.
				if (!missionData.missionCoordinateX.Equals(ConstValue.STAR_POS_UNKNOW) && 
					!missionData.missionCoordinateY.Equals(ConstValue.STAR_POS_UNKNOW) && 
					nowCoordinates.areaX == coordinateInfo.areaX && 
					nowCoordinates.areaY == coordinateInfo.areaY) {
					SetOnChange(coordinatesAni, animatorInside, true);
				} else {
					SetOnChange(coordinatesAni, animatorInside, false);
				}
			}
			if (sectionAni.gameObject.activeInHierarchy) {
				if (nowCoordinates.areaLocKey.Equals(coordinateInfo.areaLocKey)) {
					SetOnChange(sectionAni, animatorInside, true);
				} else {
					SetOnChange(sectionAni, animatorInside, false);
				}
			}
			if (zoneAni.gameObject.activeInHierarchy) {
				if (nowCoordinates.subAreaLocKey.Equals(coordinateInfo.subAreaLocKey)) {
					SetOnChange(zoneAni, animatorInside, true);
				} else {
					SetOnChange(zoneAni, animatorInside, false);
				}
			}
			// FILTER_OFF counts as inside while the game filter is off, FILTER_ON while it is on,
			// and ALWAYS in either case. A null layerBase leaves the flag unchanged.
			if (null != layerBase && filterAni.gameObject.activeInHierarchy) {
				switch (layerBase.filterType) {
					case EnumSpaceLayerFilter.FILTER_OFF:
						if (!TSRootBehaviour<GameController>.Instance.enableFilter) {
							SetOnChange(filterAni, animatorInside, true);
						} else {
							SetOnChange(filterAni, animatorInside, false);
						}
						break;
					case EnumSpaceLayerFilter.FILTER_ON:
						if (TSRootBehaviour<GameController>.Instance.enableFilter) {
							SetOnChange(filterAni, animatorInside, true);
						} else {
							SetOnChange(filterAni, animatorInside, false);
						}
						break;
					case EnumSpaceLayerFilter.ALWAYS:
						SetOnChange(filterAni, animatorInside, true);
						break;
				}
			}
		} else {
			// SetOnChange skips inactive animators, so a hidden item keeps its previous flag.
			SetOnChange(coordinatesAni, animatorInside, false);
			SetOnChange(sectionAni, animatorInside, false);
			SetOnChange(zoneAni, animatorInside, false);
			SetOnChange(filterAni, animatorInside, false);
		}
	}

	/// <summary>
	/// Each return of the panel to IDLE requests a fresh coordinate refresh.
	/// </summary>
	void OnSMEnter(AnimatorStateInfo info) {
		if (info.IsName("IDLE")) {
			TSRootBehaviour<GameController>.Instance.spaceCtrl.ForceUpdateCoordinateHUD();
		}
	}
	
	private void SetOnChange(Animator animator, string paramName, bool value) {
		// The bool is written only when it differs, and never on an inactive animator.
		if (animator.gameObject.activeInHierarchy && animator.GetBool(paramName)!=value) {
			animator.SetBool(paramName, value);
		}
	}
}
