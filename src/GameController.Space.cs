using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities;

/// <summary>
/// The telescope's space: going there from the room and back, the telescope's tutorial, locking on
/// and scanning stars, what a scan saves and reports, the missions a scan completes and the story
/// they lead on to.
/// </summary>
public partial class GameController
{
    public Action<List<StarBaseData>, float> onSetDetectorConfusStarsPos;
    [HideInInspector]
    public StarBase lockTarget;
    [HideInInspector]
    public bool enableFilter;

    /// <summary>
    /// Seconds of moving the view that the tutorial's first step asks for.
    /// </summary>
    public float tutorialMoveTime = 3f;

    private EnumTutorialLv tutorialLv = EnumTutorialLv.MAX;
    private float tutorialMoveLeft;
    private float lockStartTime;
    private bool isScanning;
    /// <summary>
    /// The kind of the last scan this run, which rowScanCount counts in a row.
    /// </summary>
    private SubStarType? lastScanType;

    private UIHUDController spaceHUDCtrl
    {
        get { return TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl; }
    }

    #region Enter / Back
    /// <summary>
    /// From the room to the telescope: the room stops taking input, the space shows as the story has
    /// it, with its music; the HUD shows the tutorial's first step while the tutorial is still to
    /// come (TUTORIAL_SCAN_AGAIN), else the game's HUD.
    /// </summary>
    public void EnterSpace()
    {
        SetRoomInteractionActive(false);
        TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.Show(false, false);

        isTutorial = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_SCAN_AGAIN);
        // A drag on the sky starts only while nothing is selected.
        Singleton<PlatformControllerManager>.Instance.CleanSelectObj();
        spaceCtrl.cacheGameObj.SetActive(true);
        spaceCtrl.ResetSpace();
        ListenSpaceInput(true);

        CameraGroupController cameraGroup = TSRootBehaviour<CameraGroupController>.Instance;
        cameraGroup.ResetCameraPos();
        cameraGroup.ResetCameraOrthographicSize();
        cameraGroup.EnableCameraStandbyForSpace(true);
        TSRootBehaviour<AudioController>.Instance.PlayBGM(Singleton<SaveInfoManager>.Instance.playerInfo.currentSpaceBGM);

        ShowTutorialLv(isTutorial ? EnumTutorialLv.MOVE : EnumTutorialLv.MAX);
        spaceCtrl.canMoveCamera = true;
    }

    /// <summary>
    /// From the telescope back to the room; withFade goes through black (as the story sends the
    /// player back).
    /// </summary>
    public void BackRoom(bool withFade)
    {
        if (withFade)
        {
            BackRoomThroughBlack(null);
            return;
        }

        spaceCtrl.canMoveCamera = false;
        ListenSpaceInput(false);
        spaceCtrl.FreeAllStarPool();
        spaceHUDCtrl.Show(false);
        spaceCtrl.cacheGameObj.SetActive(false);

        CameraGroupController cameraGroup = TSRootBehaviour<CameraGroupController>.Instance;
        cameraGroup.EnableCameraStandbyForSpace(false);
        cameraGroup.ResetCameraPos();
        cameraGroup.ResetCameraOrthographicSize();
        TSRootBehaviour<AudioController>.Instance.PlayBGM(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoomBGM);

        SetRoomInteractionActive(true);
        TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
    }

    private void BackRoomThroughBlack(Action callback)
    {
        TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true, 0.5f, () => {
            BackRoom(false);
            TSRootBehaviour<UIRootController>.Instance.FadeToBlack(false, 0.5f, callback, true);
        }, true);
    }

    private void ListenSpaceInput(bool isListen)
    {
        if (isListen)
        {
            spaceCtrl.RegisterUserTouchCallback(OnSpaceTouch);
            spaceCtrl.RegisterUserKeyboardCallback(OnSpaceKeyboard);
            spaceCtrl.RegisterUpdateMainLayerCallback(OnSpaceCoordinateUpdate);
        }
        else
        {
            spaceCtrl.DeregisterUserTouchCallback(OnSpaceTouch);
            spaceCtrl.DeregisterUserKeyboardCallback(OnSpaceKeyboard);
            spaceCtrl.DeregisterUpdateMainLayerCallback(OnSpaceCoordinateUpdate);
        }
    }

    private void OnSpaceTouch(TouchPhase touchPhase, Vector3 pos)
    {
        if (isTutorial)
        {
            spaceHUDCtrl.navMoveCtrl.OnTutorialTouchMove(touchPhase, pos);
        }
        else
        {
            spaceHUDCtrl.navMoveCtrl.OnUserTouchMove(touchPhase, pos);
        }
        TSRootBehaviour<CameraGroupController>.Instance.OnSpaceCameraMove(touchPhase, pos);
        OnSpaceMove(touchPhase);
    }

    private void OnSpaceKeyboard(TouchPhase touchPhase, Vector3 vec)
    {
        if (isTutorial)
        {
            spaceHUDCtrl.navMoveCtrl.OnTutorialKeyboardMove(touchPhase, vec);
        }
        else
        {
            spaceHUDCtrl.navMoveCtrl.OnUserKeyboardMove(touchPhase, vec);
        }
        TSRootBehaviour<CameraGroupController>.Instance.OnSpaceCameraMove(touchPhase, vec);
        OnSpaceMove(touchPhase);
    }

    /// <summary>
    /// The view moved: the tutorial's first step counts the time down; in the game the PC's
    /// movement hint goes for good.
    /// </summary>
    private void OnSpaceMove(TouchPhase touchPhase)
    {
        if (touchPhase != TouchPhase.Moved)
        {
            return;
        }
        if (tutorialLv == EnumTutorialLv.MOVE)
        {
            tutorialMoveLeft = Mathf.Max(0f, tutorialMoveLeft - Time.deltaTime);
            spaceHUDCtrl.SetCounterAlpha(1f);
            spaceHUDCtrl.SetCounterText(tutorialMoveLeft);
            if (tutorialMoveLeft <= 0f)
            {
                ShowTutorialLv(EnumTutorialLv.REPOSITION);
            }
        }
        else if (tutorialLv == EnumTutorialLv.MAX && Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_SPACEMOVE))
        {
            Singleton<SaveInfoManager>.Instance.SaveGame();
            spaceHUDCtrl.navMovementTutorialPC.SetActive(false);
            spaceHUDCtrl.navMoveJoystick.SetActive(false);
        }
    }

    private void OnSpaceCoordinateUpdate(CoordinateInfo info)
    {
        spaceHUDCtrl.targetCtrl.OnSpaceMainLayerPosUpdate(info);
        spaceHUDCtrl.navDialCtrl.OnCoordinateUpdate(info);
    }
    #endregion

    #region Tutorial
    /// <summary>
    /// The HUD of a tutorial step (MAX: the game's HUD, with the hints the story has turned on). The
    /// first step counts down the moving time; the reposition step waits for the view to be put back.
    /// </summary>
    private void ShowTutorialLv(EnumTutorialLv lv)
    {
        tutorialLv = lv;
        spaceHUDCtrl.Show(true, lv);
        switch (lv)
        {
            case EnumTutorialLv.MOVE:
                tutorialMoveLeft = tutorialMoveTime;
                spaceHUDCtrl.SetCounterText(tutorialMoveLeft);
                break;
            case EnumTutorialLv.REPOSITION:
                spaceHUDCtrl.RepositionBtnClick += OnTutorialReposition;
                break;
            case EnumTutorialLv.MAX:
                spaceHUDCtrl.ResetInGameTutorialUI();
                StartGameTutorial();
                break;
        }
    }

    /// <summary>
    /// The first of the game's HUD tutorials still to come whose part the player now has: the
    /// mission list once missions are held, the filter once unlocked, the detector once on. Each is
    /// done for good when its callback comes, and the guided hint starts (it waits for the mission
    /// list's tutorial).
    /// </summary>
    private void StartGameTutorial()
    {
        SaveInfoManager save = Singleton<SaveInfoManager>.Instance;
        EnumGameProgress tutorial;
        if (save.CheckProgress(EnumGameProgress.TUTORIAL_MISSION) && save.playerInfo.missionInfos.Count > 0)
        {
            tutorial = EnumGameProgress.TUTORIAL_MISSION;
        }
        else if (save.CheckProgress(EnumGameProgress.TUTORIAL_FILTER) && save.CheckProgress(EnumGameProgress.ENABLE_FILTER))
        {
            tutorial = EnumGameProgress.TUTORIAL_FILTER;
        }
        else if (save.CheckProgress(EnumGameProgress.TUTORIAL_DETECTOR) && save.CheckProgress(EnumGameProgress.ENABLE_DETECTOR))
        {
            tutorial = EnumGameProgress.TUTORIAL_DETECTOR;
        }
        else
        {
            return;
        }
        spaceHUDCtrl.StartGameTutorial(tutorial, () => {
            save.RemoveProgress(tutorial);
            save.SaveGame();
            spaceHUDCtrl.EndGameTutorial(tutorial);
            Singleton<HintV2Manager>.Instance.ShowHintV2UI();
        });
    }

    private void OnTutorialReposition()
    {
        spaceHUDCtrl.RepositionBtnClick -= OnTutorialReposition;
        ShowTutorialLv(EnumTutorialLv.SCAN);
    }

    /// <summary>
    /// The tutorial is done for good (and the room HUD's pointer to the telescope with it): its stars
    /// go, the game's HUD enters.
    /// </summary>
    private void EndTutorial()
    {
        Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_SCAN_AGAIN);
        Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMHUD);
        Singleton<SaveInfoManager>.Instance.SaveGame();
        isTutorial = false;
        spaceCtrl.ResetSpace();
        ShowTutorialLv(EnumTutorialLv.MAX);
    }
    #endregion

    #region Lock / Scan
    /// <summary>
    /// A star near the centre asks for the lock, closer ones first; none is taken while a scan
    /// runs. The star locked before lets go.
    /// </summary>
    public bool SetNewLockTarget(StarBase star)
    {
        if (isScanning)
        {
            return false;
        }
        StarBase oldTarget = lockTarget;
        lockTarget = star;
        lockStartTime = Time.time;
        if (null != oldTarget && oldTarget != star)
        {
            oldTarget.starLockCtrl.UnLock();
        }
        return true;
    }

    public void CheckUnLockTarget(StarBase star)
    {
        if (lockTarget == star)
        {
            lockTarget = null;
        }
    }

    /// <summary>
    /// Whether the star's lock has settled (lockTime seconds), so it can be scanned.
    /// </summary>
    public bool CheckLockCoolDown(StarBase star)
    {
        return lockTarget == star && Time.time - lockStartTime >= TSRootBehaviour<GameDataController>.Instance.lockTime;
    }

    /// <summary>
    /// Scans the locked star. Refused while nothing is locked on, the lock has not settled, the star
    /// is scanned already (outside the tutorial, which a quit game starts again) or a scan runs. The
    /// view holds still until the scan's result is kept.
    /// </summary>
    public void ScanStar()
    {
        if (isScanning || null == lockTarget || !CheckLockCoolDown(lockTarget) || (lockTarget.isOwn && !isTutorial))
        {
            return;
        }
        StarBase star = lockTarget;
        StarGoogleData starData = star.starGoogleData;
        isScanning = true;
        spaceCtrl.canMoveCamera = false;
        spaceHUDCtrl.scanCtrl.canScan = false;
        spaceHUDCtrl.GetComponentInChildren<UIStarScanController>(true).ShowEffect(star, starData, () => {
            OnScanEnd(star, starData);
        });
    }

    /// <summary>
    /// The scan screen has closed: the star is kept as scanned (a good planet may be named first),
    /// its name shows, the report follows, and a mission star leads on to its story.
    /// </summary>
    private void OnScanEnd(StarBase star, StarGoogleData starData)
    {
        PlayerInfo playerInfo = Singleton<SaveInfoManager>.Instance.playerInfo;
        bool isTutorialSuccess = tutorialLv == EnumTutorialLv.SCAN_AGAIN && starData.starId == ConstValue.TUTORIAL_SCANSUCCESS_STARID;
        if (isTutorialSuccess && !playerInfo.tutorialStarKeys.Contains(star.starBaseData.starKey))
        {
            playerInfo.tutorialStarKeys.Add(star.starBaseData.starKey);
        }
        playerInfo.findStarCount++;
        playerInfo.lastStarId = starData.starId;

        CoordinateInfo coordinate = spaceCtrl.GetCoordinateInfoForMissionHint(star.starBaseData.worldPos);
        CollectionInfo collectionInfo = KeepStar(star, starData, coordinate);
        SubStarType? scanType = GetScanType(starData);
        if (isTutorialSuccess)
        {
            collectionInfo.planetName = GetEarthlikeName(ConstValue.TUTORIAL_EARTHLIKE_CNT + playerInfo.tutorialStarKeys.Count - 1);
        }

        if (scanType == SubStarType.GOOD && !isTutorial)
        {
            TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirmName(
                ConstValue.SYSTEM_AVATAR_IMG,
                ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
                GetEarthlikeName(ConstValue.DEFAULT_EARTHLIKE_CNT + playerInfo.renameStarCount),
                (isYes) => {
                    if (isYes)
                    {
                        collectionInfo.planetName = GetEarthlikeName(ConstValue.DEFAULT_EARTHLIKE_CNT + playerInfo.renameStarCount);
                        playerInfo.renameStarCount++;
                    }
                    OnStarKept(star, starData, scanType, coordinate, isTutorialSuccess);
                });
            return;
        }
        OnStarKept(star, starData, scanType, coordinate, isTutorialSuccess);
    }

    private void OnStarKept(StarBase star, StarGoogleData starData, SubStarType? scanType, CoordinateInfo coordinate, bool isTutorialSuccess)
    {
        PlayerInfo playerInfo = Singleton<SaveInfoManager>.Instance.playerInfo;
        star.ResetOwn();
        star.GetComponent<StarNameController>().FreeStarName();
        star.ResetStarName();

        if (scanType.HasValue)
        {
            playerInfo.rowScanCount = lastScanType == scanType ? playerInfo.rowScanCount + 1 : 1;
            lastScanType = scanType;
            Singleton<SocialController>.Instance.CheckAchievementStarScan(scanType.Value);
        }
        Singleton<SocialController>.Instance.CheckAchievementStarScan();
        Singleton<SocialController>.Instance.CheckAchievementStarScan(coordinate);
        Singleton<AnalyticManager>.Instance.SendFoundStar(starData.starId);
        if (starData.starType == EnumStarType.Dead)
        {
            Singleton<AnalyticManager>.Instance.SendScanDead();
        }
        else if (starData.starType == EnumStarType.FoundSolar)
        {
            Singleton<AnalyticManager>.Instance.SendScanSolar(starData.starId);
        }

        bool isMission = null != Singleton<SaveInfoManager>.Instance.GetMissionInfo(starData.starId) && null != starData.missionData;
        if (isMission)
        {
            Singleton<AnalyticManager>.Instance.SendGameMissionFound();
        }
        Singleton<HintV2Manager>.Instance.CheckFoundStar(starData.starId);
        Singleton<SaveInfoManager>.Instance.SaveGame();

        TSRootBehaviour<UIRootController>.Instance.ShowSpaceDiaglogueRealTime(GetStarReport(starData, scanType), ConstValue.ForceCloseStarReportSeconds);

        if (tutorialLv == EnumTutorialLv.SCAN && starData.starId == ConstValue.TUTORIAL_SCANFAIL_STARID)
        {
            ShowTutorialLv(EnumTutorialLv.SCAN_AGAIN);
        }
        else if (isTutorialSuccess)
        {
            ShowTutorialLv(EnumTutorialLv.SCAN_SUCCESS);
            StartCoroutine(TSUtil.WaitForSeconds(ConstValue.ForceCloseStarReportSeconds, EndTutorial));
        }

        if (isMission)
        {
            CompleteMission(starData, OnScanDone);
        }
        else
        {
            OnScanDone();
        }
    }

    /// <summary>
    /// The view is free again, unless the story has taken the player back to the room; the game's
    /// HUD shows the next hint.
    /// </summary>
    private void OnScanDone()
    {
        isScanning = false;
        spaceHUDCtrl.scanCtrl.canScan = true;
        if (!spaceCtrl.cacheGameObj.activeSelf)
        {
            return;
        }
        spaceCtrl.canMoveCamera = true;
        if (tutorialLv == EnumTutorialLv.MAX)
        {
            Singleton<HintV2Manager>.Instance.ShowHintV2UI();
        }
    }

    /// <summary>
    /// Saves the star as scanned under a catalogue name from its coordinates and key (e.g. "0502-017"):
    /// planets and signals in the collection (new), dead stars apart, found stars in their lists.
    /// Returns the collection's entry, if any; a star kept already keeps its entry.
    /// </summary>
    private CollectionInfo KeepStar(StarBase star, StarGoogleData starData, CoordinateInfo coordinate)
    {
        PlayerInfo playerInfo = Singleton<SaveInfoManager>.Instance.playerInfo;
        StarBaseData starBaseData = star.starBaseData;
        if (star.isOwn)
        {
            return Singleton<SaveInfoManager>.Instance.GetStarInfo(starData, starBaseData) as CollectionInfo;
        }
        string systemName = string.Format("{0:00}{1:00}-{2:000}", coordinate.areaX, coordinate.areaY, starBaseData.starKey);
        CollectionInfo collectionInfo = new CollectionInfo {
            collectionId = starData.starId,
            starId = starData.starId,
            systemName = systemName,
            isNew = true
        };
        switch (starData.starType)
        {
            case EnumStarType.Exoplanet:
                // Planets are lettered from b, as astronomers do: the scored planet 2 is "c".
                collectionInfo.planetName = string.Format("{0} {1}", systemName, (char)(ConstValue.ASCII_b + Mathf.Max(starData.planetNumber - 1, 0)));
                break;
            case EnumStarType.Unknown:
                collectionInfo.planetName = ConstValue.STAR_POS_UNKNOW;
                break;
            case EnumStarType.Dead:
            case EnumStarType.DeadWithPlanet:
                playerInfo.starInfos.Add(new StarInfo { starId = starData.starId, systemName = systemName });
                return null;
            case EnumStarType.FoundSolar:
                playerInfo.scanedSolarPlanet.Add(starData.starId);
                collectionInfo.planetName = starData.starName.ToLocalText();
                collectionInfo.systemName = starData.systemName.ToLocalText();
                break;
            case EnumStarType.FoundLisa:
                playerInfo.scanedLisaStar.Add(starData.starId);
                collectionInfo.planetName = starData.starName.ToLocalText();
                collectionInfo.systemName = starData.systemName.ToLocalText();
                break;
            default:
                return null;
        }
        playerInfo.collectionInfos.Add(collectionInfo);
        return collectionInfo;
    }

    /// <summary>
    /// What the scan counts as: good planets when the scored planet shows, planets none of them good,
    /// a dead star, a found star; an unknown signal counts as nothing.
    /// </summary>
    private static SubStarType? GetScanType(StarGoogleData starData)
    {
        switch (starData.starType)
        {
            case EnumStarType.Dead:
                return SubStarType.BAD;
            case EnumStarType.DeadWithPlanet:
                return SubStarType.NORMAL;
            case EnumStarType.Exoplanet:
                return starData.planetGood > 0 && starData.planetNumber > 0 ? SubStarType.GOOD : SubStarType.NORMAL;
            case EnumStarType.FoundSolar:
                return SubStarType.SOLAR_PLANET;
            case EnumStarType.FoundLisa:
                return SubStarType.LISA_STAR;
            default:
                return null;
        }
    }

    /// <summary>
    /// The ship's report of a scan: the planet's description for good planets and found stars, else
    /// what the scan found.
    /// </summary>
    private static List<StoryReportData> GetStarReport(StarGoogleData starData, SubStarType? scanType)
    {
        string locKey;
        switch (starData.starType)
        {
            case EnumStarType.Dead:
                locKey = "StarReport_Dead";
                break;
            case EnumStarType.DeadWithPlanet:
                locKey = "StarReport_DeadWithPlanet";
                break;
            case EnumStarType.Unknown:
                locKey = "StarReport_Unknown";
                break;
            default:
                locKey = scanType == SubStarType.NORMAL ? "StarReport_NoGood" : ConstValue.LOCKEY_PLANETDESCRIPTION + starData.starId;
                break;
        }
        StoryReportData report = new StoryReportData {
            type = EnumStoryReportType.NOTE,
            avatar = ConstValue.SYSTEM_AVATAR_IMG,
            dialoguer = "Ship",
            locKey = locKey
        };
        return new List<StoryReportData> { report };
    }

    /// <summary>
    /// e.g. "Earthlike-100".
    /// </summary>
    private static string GetEarthlikeName(int number)
    {
        return string.Format("{0}-{1}", ConstValue.SYSTEM_STAR_NAME.ToLocalText(), number);
    }

    /// <summary>
    /// Whether the star is kept as scanned, by its id.
    /// </summary>
    public static bool CheckStarFound(string starId)
    {
        StarGoogleData starData = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(starId);
        return null != starData && Singleton<SaveInfoManager>.Instance.CheckOwnStarInfo(starData);
    }
    #endregion

    #region Mission
    /// <summary>
    /// Opens the mission list; callback runs when it closes. The story (isStory) opens it only when
    /// the player holds missions; the HUD's button opens it anyway.
    /// </summary>
    public void CheckMission(bool isStory, Action callback)
    {
        if (isStory && Singleton<SaveInfoManager>.Instance.playerInfo.missionInfos.Count == 0)
        {
            if (null != callback)
            {
                callback();
            }
            return;
        }
        TSRootBehaviour<UIRootController>.Instance.missionDialogCtrl.Show(callback);
    }

    /// <summary>
    /// The scanned star was a mission's: the mission joins the completed ones (which the episode
    /// packs' conditions name), a side mission counts for its achievements, the last main
    /// mission of a zone completes the zone, and the story goes on as a main story: the one named by
    /// the mission's id, when the story sheet has it; Earth's is the ending (Last_1), and Earth is
    /// found.
    /// </summary>
    private void CompleteMission(StarGoogleData starData, Action callback)
    {
        MissionData missionData = starData.missionData;
        PlayerInfo playerInfo = Singleton<SaveInfoManager>.Instance.playerInfo;
        TSRootBehaviour<UIRootController>.Instance.missionList.Add(missionData.missionId);
        Singleton<SocialController>.Instance.ReportSubMissionComplete(missionData);

        EnumMissionLevel level;
        if (missionData.group == EnumStarGroup.Main
            && Enum.TryParse(missionData.missionId.Split('_')[0], out level)
            && playerInfo.missionInfos.TrueForAll(m => !m.missionId.StartsWith(level + "_") || CheckStarFound(m.starId)))
        {
            Singleton<SocialController>.Instance.ReportCompleteZone(level);
            Singleton<AnalyticManager>.Instance.SendGoogleEvent_CompleteZone(level);
        }

        string storyId = missionData.missionId;
        if (starData.starId == ConstValue.EARTH_STARID)
        {
            playerInfo.isFoundEarth = true;
            Singleton<SaveInfoManager>.Instance.SaveGame();
            storyId = ConstValue.EARTH_STORYID;
        }
        if (Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(storyId).Count == 0)
        {
            callback();
            return;
        }
        CheckStoryProgress(storyId, callback, true);
    }

    /// <summary>
    /// The space's part of a story's triggers: Room takes the player back to the room (through
    /// black), DetectorTurnOn / DetectorTurnOff switch the detector, GameProgress@CheckMission opens
    /// the mission list, and new missions (MissionGroup) show their stars at once.
    /// </summary>
    partial void RunSpaceStoryTrigger(string trigger, string subTrigger, Action next, ref bool isHandled)
    {
        bool isInSpace = spaceCtrl.cacheGameObj.activeSelf;
        if (trigger == ConstValue.STORYTRIGGER_ROOM && isInSpace)
        {
            isHandled = true;
            BackRoomThroughBlack(next);
        }
        else if (trigger == ConstValue.STORYTRIGGER_DETECTOR_TURNON || trigger == ConstValue.STORYTRIGGER_DETECTOR_TURNOFF)
        {
            spaceCtrl.EnableDetector(trigger == ConstValue.STORYTRIGGER_DETECTOR_TURNON);
        }
        else if (trigger == ConstValue.STORYTRIGGER_GAMEPROGRESS && subTrigger == ConstValue.SUBTRIGGER_CHECK_MISSION)
        {
            isHandled = true;
            CheckMission(true, next);
        }
        else if (trigger == ConstValue.STORYTRIGGER_MISSIONGROUP && isInSpace)
        {
            spaceCtrl.ResetSpace();
        }
    }
    #endregion

    /// <summary>
    /// The HUD's reposition: every layer back to where it started, the view on space's origin.
    /// </summary>
    public void RepositionBtnClick()
    {
        foreach (SpaceLayerBase spaceLayer in spaceCtrl.spaceLayerBases)
        {
            spaceLayer.ResetLayer();
        }
        spaceCtrl.UpdateAllTiles();
        spaceCtrl.ForceUpdateCoordinateHUD();
    }
}
