/*
 * Tracks achievement progress for the social platform and forwards leaderboard, score and profile
 * calls to a helper created in Initialize. Game events call the public Check and Report methods.
 * Each reads a counter from the player save or from this class's own SocailInfo, looks it up in a
 * threshold table, and on an exact match calls ReportAchievementProgress. That method records the
 * achievement in SocailInfo, sends it through the helper, marks it sent when the send returns
 * true, and saves SocailInfo under SocialKey when anything changed. SocailInfo is loaded lazily on
 * first access and shared by all these paths; because Conditional checks symbols where a call is
 * made, this define keeps the conditional calls made inside this file.
 */
#define ENABLE_SOCIAL

using System;
using System.Diagnostics;
using System.Collections.Generic;
using Random = UnityEngine.Random;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using Opus.Socializations;


public class SocialController : Singleton<SocialController>
{
	private SocailInfo _SocailInfo;
	/// <summary>
	/// Loads the saved SocailInfo on first read and falls back to a new one when the load returns
	/// null. Later reads return the cached object, so InitSocialInfo is the only other member that
	/// replaces it.
	/// </summary>
	public SocailInfo socialInfo
	{
		get{
			if (_SocailInfo == null){
				_SocailInfo = SaveHelper.Instance.LoadFile<SocailInfo>(SocialKey);
				if (_SocailInfo == null){
					_SocailInfo = new SocailInfo();
				}
			}
			return _SocailInfo;
		}
	}

	/// <summary>
	/// Stays null until Initialize runs, and the pass-through members below dereference it, so
	/// Initialize has to come first.
	/// </summary>
	private ISocialHelper socialHelper 
	{ get; set; }



    /// <summary>
    /// Maps SaveInfoManager's findStarCount to star-scan tiers. CheckAchivement needs an exact key
    /// match, so a count of 20 reports Scan2 while 21 reports nothing.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> FindStarSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 5 , EnumGameCenterAchievemnetId.Achievement_Star_Scan1 },
        { 20 , EnumGameCenterAchievemnetId.Achievement_Star_Scan2 },
        { 100 , EnumGameCenterAchievemnetId.Achievement_Star_Scan3 },
        { 500 , EnumGameCenterAchievemnetId.Achievement_Star_Scan4 },
        { 1000 , EnumGameCenterAchievemnetId.Achievement_Star_Scan5 },
    };

    /// <summary>
    /// Keyed by a coordinate's areaLocKey string; only this single area key triggers an
    /// achievement.
    /// </summary>
    private static readonly IDictionary<string, EnumGameCenterAchievemnetId> CoordiateSettings = new Dictionary<string, EnumGameCenterAchievemnetId>()
    {
        { "CoordiateBase_D7",EnumGameCenterAchievemnetId.Achievement_Star_Lonely },
    };

    /// <summary>
    /// One zone achievement per mission level; levels not listed here are ignored by
    /// CheckAchivement.
    /// </summary>
    private static readonly IDictionary<EnumMissionLevel, EnumGameCenterAchievemnetId> CompleteZoneSettings = new Dictionary<EnumMissionLevel, EnumGameCenterAchievemnetId>()
    {
        { EnumMissionLevel.M1, EnumGameCenterAchievemnetId.Achievement_Complete_Zone1 },
        { EnumMissionLevel.M2, EnumGameCenterAchievemnetId.Achievement_Complete_Zone2 },
        { EnumMissionLevel.M3, EnumGameCenterAchievemnetId.Achievement_Complete_Zone3 },
        { EnumMissionLevel.M4, EnumGameCenterAchievemnetId.Achievement_Complete_Zone4 },
        { EnumMissionLevel.M5, EnumGameCenterAchievemnetId.Achievement_Complete_Zone5 },
    };

    /// <summary>
    /// Keyed by the number of distinct prop story ids held in socialInfo.propStoryIds.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> PropInspectSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 1, EnumGameCenterAchievemnetId.Achievement_Prop_Inspect1 },
        { 5, EnumGameCenterAchievemnetId.Achievement_Prop_Inspect2 },
        { 10, EnumGameCenterAchievemnetId.Achievement_Prop_Inspect3 },
        { 20, EnumGameCenterAchievemnetId.Achievement_Prop_Inspect4 },
    };

    /// <summary>
    /// Keyed by socialInfo.subMissionCompleteCnt after ReportSubMissionComplete has incremented it.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> SubMissionSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 1, EnumGameCenterAchievemnetId.Achievement_Sub_Mission1 },
        { 3, EnumGameCenterAchievemnetId.Achievement_Sub_Mission2 },
        { 6, EnumGameCenterAchievemnetId.Achievement_Sub_Mission3 },
        { 10, EnumGameCenterAchievemnetId.Achievement_Sub_Mission4 },
    };

    /// <summary>
    /// Checked against playerInfo.renameStarCount when a GOOD star is scanned.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> StarNameSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 1, EnumGameCenterAchievemnetId.Achievement_Star_Name1 },
        { 3, EnumGameCenterAchievemnetId.Achievement_Star_Name2 },
    };
    /// <summary>
    /// The bad and normal tables share the same thresholds and both read rowScanCount; the scanned
    /// star's subtype decides which table is checked.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> BadStarSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 2, EnumGameCenterAchievemnetId.Achievement_Star_Bad1 },
        { 5, EnumGameCenterAchievemnetId.Achievement_Star_Bad2 },
    };
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> NormalStarSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 2, EnumGameCenterAchievemnetId.Achievement_Star_Normal1 },
        { 5, EnumGameCenterAchievemnetId.Achievement_Star_Normal2 },
    };
    /// <summary>
    /// Keyed by the size of playerInfo.scanedLisaStar.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> StarLisaSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 1, EnumGameCenterAchievemnetId.Achievement_Star_Lisa1 },
        { 5, EnumGameCenterAchievemnetId.Achievement_Star_Lisa2 },
        { 10, EnumGameCenterAchievemnetId.Achievement_Star_Lisa3 },
    };
    /// <summary>
    /// Keyed by the size of playerInfo.scanedSolarPlanet, with 9 as the top tier.
    /// </summary>
    private static readonly IDictionary<int, EnumGameCenterAchievemnetId> StarSolarSettings = new Dictionary<int, EnumGameCenterAchievemnetId>()
    {
        { 1, EnumGameCenterAchievemnetId.Achievement_Star_Solar1 },
        { 5, EnumGameCenterAchievemnetId.Achievement_Star_Solar2 },
        { 9, EnumGameCenterAchievemnetId.Achievement_Star_Solar3 },
	};


    /// <summary>
    /// Save key shared by the lazy load in socialInfo and by SaveSocialInfo.
    /// </summary>
    private static readonly string SocialKey = "SOCIALINFO";
	/// <summary>
	/// Discards any cached SocailInfo and immediately writes the empty one over the stored data.
	/// </summary>
	public void InitSocialInfo()
	{
		_SocailInfo = new SocailInfo();
		SaveSocialInfo();
	}

	/// <summary>
	/// Reading socialInfo here loads the stored data first if nothing is cached. Any exception from
	/// saving is caught and only logged, so callers never see a failed save.
	/// </summary>
	public void SaveSocialInfo()
	{
		try{
			SaveHelper.Instance.SaveFile(socialInfo,SocialKey);
		}
		catch{
			Debug.LogError("SaveSocialInfo ERROR");
		}
	}

	/// <summary>
	/// Creates the GameCenterManager helper and initializes it with a null argument; until this
	/// runs socialHelper is null.
	/// </summary>
	[Conditional("ENABLE_SOCIAL")]
	public void Initialize()
    {
		socialHelper = new GameCenterManager();
		socialHelper.Initialize(null);
    }

    /// <summary>
    /// Reads straight from the helper, so it only works after Initialize.
    /// </summary>
    public ILocalUser localUser
    {
        get
        {
            return socialHelper.localUser;
        }
    }


    [Conditional("ENABLE_SOCIAL")]
    public void ShowLeaderboardUI()
    {
		socialHelper.ShowLeaderboard();
		Debug.Log("SOCIAL ShowLeaderboard End");
    }

    [Conditional("ENABLE_SOCIAL")]
    public void ShowAchievementUI()
    {
		socialHelper.ShowAchievement();
		Debug.Log("SOCIAL ShowAchievement End");
    }

    /// <summary>
    /// Results arrive through the callback the helper invokes; nothing is cached in this class.
    /// </summary>
    public void LoadAchievements(System.Action<IAchievement[]> callback)
    {
		Debug.Log("SOCIAL LoadAchievements Start");
		socialHelper.LoadAchievements(callback);
    }

    public void LoadScores(string leadboardId, System.Action<IScore[]> callback)
    {
        Debug.Log("SOCIAL LoadScores Start");
        socialHelper.LoadScores(leadboardId, callback);
    }

    public void LoadAchievementsDesc(System.Action<IAchievementDescription[]> callback)
    {
        socialHelper.LoadAchievementsDesc(callback);
    }

    public void LoadUsers(string[] userIDs, System.Action<IUserProfile[]> callback)
    {
        socialHelper.LoadUsers(userIDs, callback);
    }

    public void LoadFriends(System.Action<bool, IUserProfile[]> callback)
    {
        socialHelper.LoadFriends(callback);
    }

    /// <summary>
    /// Returns the helper's leaderboard object immediately, while the callback later reports
    /// success. The defaults request global scope over all time.
    /// </summary>
    public ILeaderboard LoadLeaderboard(string leaderboardId, UnityEngine.SocialPlatforms.Range range, System.Action<bool> callback, UserScope userScope = UserScope.Global, TimeScope timeScope = TimeScope.AllTime)
    {
        return socialHelper.LoadLeaderboard(leaderboardId, range, callback, userScope, timeScope);
    }

    /// <summary>
    /// Translates the board enum into the platform leaderboard id. Any other enum value leaves _id
    /// at its initial value and is still passed on; the result is whatever the helper's ReportScore
    /// returns.
    /// </summary>
    public bool ReportScore(EnumGameCenterLeaderBoardId boardID, int score)
    {
        string _id = string.Empty;
        switch (boardID)
        {
            case EnumGameCenterLeaderBoardId.Leaderboard_Collection:
                _id = "YOUR_LEADERBOARD_ID_COLLECTION";
                break;
            case EnumGameCenterLeaderBoardId.Leaderboard_TotalScan:
                _id = "YOUR_LEADERBOARD_ID_TOTAL_SCAN";
                break;
        }
        Debug.Log("SOCIAL ReportScore");
        return socialHelper.ReportScore(_id, score);
    }

    /// <summary>
    /// Records, sends and persists one achievement. progressCompleted defaults to 100, and every
    /// caller in this class uses the default, so each report here is for full completion.
    /// </summary>
    [Conditional("ENABLE_SOCIAL")]
    private void ReportAchievementProgress(EnumGameCenterAchievemnetId achievementID, float progressCompleted = 100)
    {
        bool saveInfo = false;

        Debug.Log("SOCIAL ReportAchievementProgress");
        // Runs when the platform answers. On success it marks the achievement sent in memory only,
        // so the change reaches storage on a later SaveSocialInfo.
        System.Action<bool> callback = (result) =>
        {
            Debug.Log(string.Format("ReportAchievementProgress callback achievementID[{0}] result[{1}]", achievementID, result));

            if (result)
            {
                socialInfo.UpdateAchievement(achievementID, result);
            }
        };
        string _id = string.Empty;
        // Maps each achievement enum to its platform id; an unlisted value keeps _id at its
        // initial value.
        switch (achievementID)
        {
            case EnumGameCenterAchievemnetId.Achievement_Star_Scan1:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SCAN1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Scan2:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SCAN2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Scan3:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SCAN3";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Scan4:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SCAN4";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Scan5:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SCAN5";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Complete_Zone1:
                _id = "YOUR_ACHIEVEMENT_ID_COMPLETE_ZONE1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Complete_Zone2:
                _id = "YOUR_ACHIEVEMENT_ID_COMPLETE_ZONE2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Complete_Zone3:
                _id = "YOUR_ACHIEVEMENT_ID_COMPLETE_ZONE3";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Complete_Zone4:
                _id = "YOUR_ACHIEVEMENT_ID_COMPLETE_ZONE4";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Complete_Zone5:
                _id = "YOUR_ACHIEVEMENT_ID_COMPLETE_ZONE5";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Prop_Inspect1:
                _id = "YOUR_ACHIEVEMENT_ID_PROP_INSPECT1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Prop_Inspect2:
                _id = "YOUR_ACHIEVEMENT_ID_PROP_INSPECT2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Prop_Inspect3:
                _id = "YOUR_ACHIEVEMENT_ID_PROP_INSPECT3";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Prop_Inspect4:
                _id = "YOUR_ACHIEVEMENT_ID_PROP_INSPECT4";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Sub_Mission1:
                _id = "YOUR_ACHIEVEMENT_ID_SUB_MISSION1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Sub_Mission2:
                _id = "YOUR_ACHIEVEMENT_ID_SUB_MISSION2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Sub_Mission3:
                _id = "YOUR_ACHIEVEMENT_ID_SUB_MISSION3";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Sub_Mission4:
                _id = "YOUR_ACHIEVEMENT_ID_SUB_MISSION4";
                break;

            case EnumGameCenterAchievemnetId.Achievement_Star_Bad1:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_BAD1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Bad2:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_BAD2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Normal1:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_NORMAL1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Normal2:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_NORMAL2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Name1:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_NAME1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Name2:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_NAME2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Lisa1:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_LISA1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Lisa2:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_LISA2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Lisa3:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_LISA3";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Solar1:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SOLAR1";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Solar2:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SOLAR2";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Solar3:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_SOLAR3";
                break;
            case EnumGameCenterAchievemnetId.Achievement_Star_Lonely:
                _id = "YOUR_ACHIEVEMENT_ID_STAR_LONELY";
                break;
        }

        // Registers the achievement before sending so ResendAchievements can find it later if it
        // is not marked sent; the returned bool flags a change that needs saving.
        saveInfo = socialInfo.AddAchievement(achievementID);

		// A true return marks the achievement sent right away. UpdateAchievement sits before the
		// || so it runs even when saveInfo is already true.
		if (socialHelper.ReportAchievementProgress(_id, progressCompleted, callback))
        {
            saveInfo = socialInfo.UpdateAchievement(achievementID, true) || saveInfo;
        }

        // Saves once per call, and only when either step reported a change.
        if (saveInfo)
        {
            SaveSocialInfo();
        }
    }

    /// <summary>
    /// Sends again every recorded achievement whose stored flag is still false, such as one added
    /// while the helper's report returned false.
    /// </summary>
    [Conditional("ENABLE_SOCIAL")]
    public void ResendAchievements()
    {
        // Copies the keys first because each report can write to socialInfo.achievements, and
        // changing a collection while enumerating its live keys would throw.
        List<EnumGameCenterAchievemnetId> keys = new List<EnumGameCenterAchievemnetId>(socialInfo.achievements.Keys);
        foreach (EnumGameCenterAchievemnetId key in keys)
        {
            if (socialInfo.achievements[key] == false)
            {
                ReportAchievementProgress(key);
            }
        }
    }

    // report function
    //----------------------------------------------------------------
    [Conditional("ENABLE_SOCIAL")]
    public void CheckAchievementStarScan(SubStarType subType)
    {
        // GOOD checks renamed-star counts, BAD and NORMAL check row-scan counts, and the Lisa and
        // solar types check the size of their scanned lists; other subtypes report nothing.
        switch (subType)
        {
            case SubStarType.GOOD: this.ReportGoodStar(); break;
            case SubStarType.BAD: this.ReportBadStar(); break;
            case SubStarType.NORMAL: this.ReportNormalStar(); break;
            case SubStarType.LISA_STAR: this.ReportLisaStar(); break;
            case SubStarType.SOLAR_PLANET: this.ReportSolarPlanet(); break;
            default: break;
        }
    }

    [Conditional("ENABLE_SOCIAL")]
    public void CheckAchievementStarScan()
    {
        // Uses the player's total found-star count, so only exact threshold values report.
        this.CheckAchivement(SaveInfoManager.Instance.playerInfo.findStarCount, FindStarSettings);
    }

    [Conditional("ENABLE_SOCIAL")]
    public void CheckAchievementStarScan(CoordinateInfo coordinate)
    {
        // Reports only when the coordinate's areaLocKey is a key of CoordiateSettings.
        this.CheckAchivement(coordinate.areaLocKey, CoordiateSettings);
    }

    [Conditional("ENABLE_SOCIAL")]
    public void ReportCompleteZone(EnumMissionLevel completeMission)
    {
        this.CheckAchivement(completeMission, CompleteZoneSettings);
    }

    [Conditional("ENABLE_SOCIAL")]
    public void ReportPropInspect(string storyId)
    {
        // A repeated story id is neither counted nor saved again, but the check below still runs
        // on the current count.
        if (!socialInfo.propStoryIds.Contains(storyId))
        {
            socialInfo.propStoryIds.Add(storyId);
            SaveSocialInfo();
        }

        this.CheckAchivement(socialInfo.propStoryIds.Count, PropInspectSettings);
    }

    [Conditional("ENABLE_SOCIAL")]
    public void ReportSubMissionComplete(MissionData missionData)
    {
        // Non-sub missions return before the counter changes, so they never reach analytics or the
        // save.
        string missionGroup = missionData.missionGroup;
        if (missionData.group != EnumStarGroup.Sub)
        {
            return;
        }

        // Pre-increment makes the first completion count as 1, matching Sub_Mission1. The new
        // count also goes to analytics, and the save after them persists it.
        this.CheckAchivement(++socialInfo.subMissionCompleteCnt, SubMissionSettings);
        AnalyticManager.Instance.SendDoneOneSubMission(socialInfo.subMissionCompleteCnt);
        AnalyticManager.Instance.SendCompleteSubMission(missionGroup);

        SaveSocialInfo();
    }

    #region private report function

    private void ReportGoodStar()
    {
        this.CheckAchivement(SaveInfoManager.Instance.playerInfo.renameStarCount, StarNameSettings);
    }

    private void ReportBadStar()
    {
        this.CheckAchivement(SaveInfoManager.Instance.playerInfo.rowScanCount, BadStarSettings);
    }

    private void ReportNormalStar()
    {
        this.CheckAchivement(SaveInfoManager.Instance.playerInfo.rowScanCount, NormalStarSettings);
    }

    private void ReportLisaStar()
    {
        // A null list means nothing has been scanned yet, so no check is made.
        if (SaveInfoManager.Instance.playerInfo.scanedLisaStar == null)
        {
            return;
        }

        this.CheckAchivement(SaveInfoManager.Instance.playerInfo.scanedLisaStar.Count, StarLisaSettings);
    }

    private void ReportSolarPlanet()
    {
        // Same null guard as the Lisa check, for the solar-planet list.
        if (SaveInfoManager.Instance.playerInfo.scanedSolarPlanet == null)
        {
            return;
        }

        this.CheckAchivement(SaveInfoManager.Instance.playerInfo.scanedSolarPlanet.Count, StarSolarSettings);
    }

    /// <summary>
    /// Reports only on an exact key match: with PropInspectSettings, an amount of 10 reports
    /// Prop_Inspect3 while 11 reports nothing. A tier that a counter passes over without hitting
    /// its key exactly is not reported here.
    /// </summary>
    private void CheckAchivement<T>(T amount, IDictionary<T, EnumGameCenterAchievemnetId> settings)
    {
        if (!settings.ContainsKey(amount))
        {
            return;
        }

        this.ReportAchievementProgress(settings[amount]);
    }

    #endregion

}
