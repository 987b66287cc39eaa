using System;
using System.Collections.Generic;
using SolvoVik.Utilities;

/// <summary>
/// The room and the story: story dialogs with the triggers their rows carry.
/// </summary>
public partial class GameController
{
    /// <summary>
    /// The space's tutorial mission is running: its stars show their tutorial names.
    /// </summary>
    public bool isTutorial;

    /// <summary>
    /// The progress flag each GameProgress sub trigger names; a sub trigger may also be the flag's own name.
    /// </summary>
    static readonly Dictionary<string, EnumGameProgress> subTriggerProgress = new Dictionary<string, EnumGameProgress>
    {
        { ConstValue.SUBTRIGGER_MISSIONTUTORIAL, EnumGameProgress.TUTORIAL_MISSION },
        { ConstValue.SUBTRIGGER_DETECTOR, EnumGameProgress.ENABLE_DETECTOR },
        { ConstValue.SUBTRIGGER_FILTER, EnumGameProgress.ENABLE_FILTER },
        { ConstValue.SUBTRIGGER_PAYWALL, EnumGameProgress.PAYWALL },
        { ConstValue.SUBTRIGGER_FINALMISSION, EnumGameProgress.FINAL_MISSION },
        { ConstValue.SUBTRIGGER_UI_TARGET_SECTION, EnumGameProgress.UI_TARGET_SECTION },
        { ConstValue.SUBTRIGGER_UI_TARGET_ZONE, EnumGameProgress.UI_TARGET_ZONE },
        { ConstValue.SUBTRIGGER_ROOMMOVE_KEYBOARD_TUTORIAL, EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD },
        { ConstValue.SUBTRIGGER_ROOMPROP_TUTORIAL, EnumGameProgress.TUTORIAL_ROOMPROP },
    };

    /// <summary>
    /// Plays the story's rows in the story dialog, running the triggers they carry, then saves and
    /// calls back. Rows whose progress is already made are left out (see StoryReportData.trigger).
    /// A main story is one the game's progress plays (the space's missions): it becomes the
    /// player's last story; props, the pet and the episode packs play theirs as side stories.
    /// </summary>
    public void CheckStoryProgress(string storyId, Action callback, bool isMainStory = false)
    {
        SaveInfoManager save = Singleton<SaveInfoManager>.Instance;
        List<StoryReportData> datas = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(storyId);
        datas.RemoveAll(CheckStoryRowDone);
        if (isMainStory)
        {
            save.playerInfo.lastStoryId = storyId;
            Singleton<AnalyticManager>.Instance.SendProgressionStart(storyId);
        }
        ShowStoryRows(datas, 0, () => {
            save.SaveGame();
            if (isMainStory)
            {
                Singleton<AnalyticManager>.Instance.SendProgressionComplete(storyId);
            }
            if (null != callback)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Lets the player move the room and touch its props, pet and tiles (the main camera's
    /// raycaster), or stops both.
    /// </summary>
    public void SetRoomInteractionActive(bool isActive)
    {
        roomCtrl.canMoveCamera = isActive;
        TSRootBehaviour<CameraGroupController>.Instance.EnableRaycaster(isActive);
    }

    /// <summary>
    /// From the row at start: its triggers run, then the dialog shows the rows up to the next row
    /// that carries triggers.
    /// </summary>
    void ShowStoryRows(List<StoryReportData> datas, int start, Action callback)
    {
        if (start >= datas.Count)
        {
            callback();
            return;
        }
        RunStoryTriggers(GetStoryTriggers(datas[start]), 0, () => {
            int end = datas.FindIndex(start + 1, t => !string.IsNullOrEmpty(t.trigger));
            if (end < 0)
            {
                end = datas.Count;
            }
            TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(datas.GetRange(start, end - start), true,
                () => ShowStoryRows(datas, end, callback), EnumDialogTransferIcon.NONE);
        });
    }

    void RunStoryTriggers(List<string[]> triggers, int index, Action next)
    {
        if (index >= triggers.Count)
        {
            next();
            return;
        }
        RunStoryTrigger(triggers[index][0], triggers[index][1], () => RunStoryTriggers(triggers, index + 1, next));
    }

    /// <summary>
    /// Runs one trigger, then next. The room's and the save's part is done here; the space's
    /// triggers (Room, DetectorTurnOn/Off, ChangePanel, MainCamEffect, RateUs, the GameProgress sub
    /// triggers with no flag such as CheckMission, and MissionGroup after its save part) go on to
    /// RunSpaceStoryTrigger, which the space's part implements; one it does not take goes on at once.
    /// </summary>
    void RunStoryTrigger(string trigger, string subTrigger, Action next)
    {
        PlayerInfo playerInfo = Singleton<SaveInfoManager>.Instance.playerInfo;
        EnumGameProgress progress;
        if (GetTriggerProgress(trigger, subTrigger, out progress))
        {
            if (IsProgressStep(progress))
            {
                Singleton<SaveInfoManager>.Instance.RemoveProgress(progress);
            }
            else
            {
                Singleton<SaveInfoManager>.Instance.AddProgress(progress);
            }
            if (trigger == ConstValue.STORYTRIGGER_HEROINE_SHOW)
            {
                roomCtrl.ShowHeroine(next);
                return;
            }
            next();
        }
        else if (trigger == ConstValue.STORYTRIGGER_ROOMSTATE)
        {
            playerInfo.roomVoltageState = (VoltageState)Enum.Parse(typeof(VoltageState), subTrigger);
            roomCtrl.ResetVoltageState();
            next();
        }
        else if (trigger == ConstValue.STORYTRIGGER_ROOMBGM_PLAY)
        {
            playerInfo.currentRoomBGM = (AudioBGM.AudioCallType)Enum.Parse(typeof(AudioBGM.AudioCallType), subTrigger);
            TSRootBehaviour<AudioController>.Instance.PlayBGM(playerInfo.currentRoomBGM);
            next();
        }
        else if (trigger == ConstValue.STORYTRIGGER_SPACEBGM_PLAY)
        {
            playerInfo.currentSpaceBGM = (AudioBGM.AudioCallType)Enum.Parse(typeof(AudioBGM.AudioCallType), subTrigger);
            next();
        }
        else if (trigger == ConstValue.STORYTRIGGER_BGM_MUTE)
        {
            TSRootBehaviour<AudioController>.Instance.MuteBGM();
            next();
        }
        else if (trigger == ConstValue.STORYTRIGGER_FREEMODE)
        {
            playerInfo.canPlayFreeMode = true;
            next();
        }
        else if (trigger == ConstValue.STORYTRIGGER_CUTSCENE)
        {
            Singleton<CinemaCutsceneController>.Instance.PlaySlideCutscene(subTrigger, next);
        }
        else if (trigger == ConstValue.STORYTRIGGER_INGAMECUTSCENE)
        {
            roomCtrl.roomCutsceneCtrl.PlayRoomCutscene((EnumRoomCutscene)Enum.Parse(typeof(EnumRoomCutscene), subTrigger), next);
        }
        else if (trigger == ConstValue.STORYTRIGGER_GOTOROOMTILE)
        {
            roomCtrl.GotoRoomTile(subTrigger, next);
        }
        else if (trigger == ConstValue.STORYTRIGGER_RESET_HEROPOS)
        {
            roomCtrl.ResetHeroPos(subTrigger);
            next();
        }
        else
        {
            if (trigger == ConstValue.STORYTRIGGER_MISSIONGROUP)
            {
                AddMissionGroup(subTrigger);
            }
            bool isHandled = false;
            RunSpaceStoryTrigger(trigger, subTrigger, next, ref isHandled);
            if (!isHandled)
            {
                next();
            }
        }
    }

    /// <summary>
    /// The space's part of a story trigger. Set isHandled and call next once it is done.
    /// </summary>
    partial void RunSpaceStoryTrigger(string trigger, string subTrigger, Action next, ref bool isHandled);

    /// <summary>
    /// Gives the player the missions of the group, one a star that points at them, once.
    /// </summary>
    void AddMissionGroup(string missionGroup)
    {
        SaveInfoManager save = Singleton<SaveInfoManager>.Instance;
        if (save.CheckMissionGroup(missionGroup))
        {
            return;
        }
        foreach (StarGoogleData star in Singleton<GoogleDataLinker>.Instance.starGoogleDataView.datas)
        {
            if (null != star.missionData && star.missionData.missionGroup == missionGroup)
            {
                save.playerInfo.missionInfos.Add(new MissionInfo { starId = star.starId, missionId = star.missionId, missionGroup = missionGroup });
                if (star.missionData.group == EnumStarGroup.Sub)
                {
                    Singleton<AnalyticManager>.Instance.SendAddSubMission(missionGroup);
                }
            }
        }
    }

    /// <summary>
    /// The row's triggers, each its kind and its sub trigger (empty when it has none).
    /// </summary>
    static List<string[]> GetStoryTriggers(StoryReportData data)
    {
        List<string[]> triggers = new List<string[]>();
        foreach (string entry in data.trigger.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = entry.Split('@');
            triggers.Add(new[] { pair[0], pair.Length > 1 ? pair[1] : string.Empty });
        }
        return triggers;
    }

    /// <summary>
    /// The progress flag a trigger changes: HeroineShow's step, or the flag a GameProgress sub
    /// trigger names.
    /// </summary>
    static bool GetTriggerProgress(string trigger, string subTrigger, out EnumGameProgress progress)
    {
        progress = EnumGameProgress.HEROINE_SHOW;
        if (trigger == ConstValue.STORYTRIGGER_HEROINE_SHOW)
        {
            return true;
        }
        return trigger == ConstValue.STORYTRIGGER_GAMEPROGRESS
            && (subTriggerProgress.TryGetValue(subTrigger, out progress) || Enum.TryParse(subTrigger, out progress));
    }

    /// <summary>
    /// A step still to come, removed once done (a TUTORIAL_ flag, INTRO_CUTSCENE, HEROINE_SHOW);
    /// any other flag is granted.
    /// </summary>
    static bool IsProgressStep(EnumGameProgress progress)
    {
        return progress.ToString().StartsWith("TUTORIAL_") || progress == EnumGameProgress.INTRO_CUTSCENE || progress == EnumGameProgress.HEROINE_SHOW;
    }

    /// <summary>
    /// Whether a progress change the row carries is already made: its step done, its flag held.
    /// </summary>
    bool CheckStoryRowDone(StoryReportData data)
    {
        foreach (string[] trigger in GetStoryTriggers(data))
        {
            EnumGameProgress progress;
            if (GetTriggerProgress(trigger[0], trigger[1], out progress)
                && IsProgressStep(progress) != Singleton<SaveInfoManager>.Instance.CheckProgress(progress))
            {
                return true;
            }
        }
        return false;
    }
}
