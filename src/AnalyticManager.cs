/*
 * Central analytics dispatcher: gameplay and UI code call its public Send and Show methods, which
 * turn each occurrence into a colon-joined GameAnalytics event, a Google Analytics V4
 * category/action/label hit, a Facebook app event, or a Google Play Games event increment.
 * Per-player state lives in one AnalyticInfo object. FixedUpdate adds play time and
 * time-since-last-star to it, boolean flags in it suppress repeated first-time reports, and its
 * sentOnceEvents list gates every once-only helper. LoadAnalyticInfo fills that object and falls
 * back to a fresh instance; SaveAnalyticInfo stores it, including on every pause. Methods that
 * read analyticInfo, other than FixedUpdate and SaveAnalyticInfo, do not check it for null, so
 * loading or initialising must come first.
 */
using Facebook.Unity;
using GooglePlayGames;
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Analytics;
using SolvoVik.Utilities.Save;
using UnityEngine;

public class AnalyticManager : Singleton<AnalyticManager>
{
    /// <summary>
    /// Key handed to SaveHelper for both LoadFile and SaveFile, so saved state is read back under
    /// the same name it was written with.
    /// </summary>
    public const string analyticKey = "ANALYTICINFO";
    /// <summary>
    /// Replaced wholesale by InitAnalyticInfo and LoadAnalyticInfo. FixedUpdate skips a null value
    /// and SaveAnalyticInfo recreates it; every other reader dereferences it directly.
    /// </summary>
    public AnalyticInfo analyticInfo;
    /// <summary>
    /// Tracker used by every LogGaEvent overload and by LogGaOnceScreen. None of them check it for
    /// null, so it has to be assigned before any Google Analytics report is made.
    /// </summary>
    public GoogleAnalyticsV4 googleAnalytics;
    /// <summary>
    /// Gates only the console traces in the Google Analytics helpers. GameAnalytics and Facebook
    /// sends are not traced, and SendTalkTrackIDTime logs regardless of this flag.
    /// </summary>
    private static readonly bool EnableLog = true;

    /// <summary>
    /// Turns GameAnalytics on through its controller when this component wakes. The LogEvent,
    /// LogIapEvent and LogProgress helpers all send through that same controller.
    /// </summary>
    private void Awake()
    {
        Singleton<GameAnalyticsController>.Instance.EnableGameAnalytics(true);
    }

    /// <summary>
    /// Test-and-set on sentOnceEvents. It returns true when eventName is already recorded.
    /// Otherwise it records the name and returns false, so calling it twice with the same name
    /// gives false, then true. The name is stored before the caller sends anything. The list lives
    /// only in analyticInfo, so InitAnalyticInfo, a load, or SendRestartYes's Clear re-arms every
    /// once-event.
    /// </summary>
    private bool CheckOnceSentEvent(string eventName)
    {
        if (this.analyticInfo.sentOnceEvents.Contains(eventName))
        {
            return true;
        }
        this.analyticInfo.sentOnceEvents.Add(eventName);
        return false;
    }

    /// <summary>
    /// Each physics step adds Time.fixedDeltaTime to playSec, the running play total, and to
    /// deltaSec, the time since SendFoundStar last zeroed it. The null check lets this run before
    /// any info has been loaded.
    /// </summary>
    private void FixedUpdate()
    {
        if (this.analyticInfo == null)
        {
            return;
        }
        this.analyticInfo.deltaSec += Time.fixedDeltaTime;
        this.analyticInfo.playSec += Time.fixedDeltaTime;
    }

    /// <summary>
    /// Returns the mission of the star the hint system is working on. It returns empty when
    /// HintV2Manager reports no process, or when the star data lookup for nowStarId gives null;
    /// otherwise it returns that data's missionId. Callers treat null or empty as having no mission
    /// and send nothing.
    /// </summary>
    private string GetCurrentMissionId()
    {
        if (!Singleton<HintV2Manager>.Instance.hintV2Info.isProcess)
        {
            return string.Empty;
        }
        StarGoogleData data = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(Singleton<HintV2Manager>.Instance.hintV2Info.nowStarId);
        if (data == null)
        {
            return string.Empty;
        }
        return data.missionId;
    }

    /// <summary>
    /// Discards all counters, flags and sentOnceEvents by building a new AnalyticInfo. With
    /// resetFirstLaunch true, firstLaunch is forced to false, which lets SendFirstLaunch report
    /// again. With false, the field keeps whatever the constructor gives it.
    /// </summary>
    public void InitAnalyticInfo(bool resetFirstLaunch = true)
    {
        this.analyticInfo = new AnalyticInfo();
        if (resetFirstLaunch)
        {
            this.analyticInfo.firstLaunch = false;
        }
    }

    /// <summary>
    /// A throwing LoadFile is caught with only a warning, leaving analyticInfo at its previous
    /// value. Only a null result, whether loaded or left over, triggers InitAnalyticInfo(true).
    /// </summary>
    public void LoadAnalyticInfo()
    {
        try
        {
            this.analyticInfo = Singleton<SaveHelper>.Instance.LoadFile<AnalyticInfo>(analyticKey);
        }
        catch
        {
            Debug.LogWarning("LoadAnalytic Fail");
        }
        if (this.analyticInfo == null)
        {
            this.InitAnalyticInfo(true);
        }
    }

    /// <summary>
    /// Every LogEvent overload builds one colon-separated GameAnalytics event id, starting with the
    /// EnumAnalytic member name from ToString. This overload appends label and value as the third
    /// and fourth segments. Parts are not escaped, so a colon inside any argument produces extra
    /// segments.
    /// </summary>
    private void LogEvent(EnumAnalytic category, string action, string label, string value)
    {
        Singleton<GameAnalyticsController>.Instance.SendEvent(string.Format("{0}:{1}:{2}:{3}", category.ToString(), action, label, value));
    }

    /// <summary>
    /// For example, SubMission with "MissionStart" and group "G1" becomes
    /// "SubMission:MissionStart:G1".
    /// </summary>
    private void LogEvent(EnumAnalytic category, string action, string label)
    {
        Singleton<GameAnalyticsController>.Instance.SendEvent(string.Format("{0}:{1}:{2}", category.ToString(), action, label));
    }

    private void LogEvent(EnumAnalytic category, string action)
    {
        Singleton<GameAnalyticsController>.Instance.SendEvent(string.Format("{0}:{1}", category.ToString(), action));
    }

    /// <summary>
    /// The float overloads keep the number out of the id and pass it as SendEvent's separate value.
    /// SendFoundStar, for instance, sends "SpaceEvents:FoundStar:&lt;starId&gt;" with minutes as
    /// that value.
    /// </summary>
    private void LogEvent(EnumAnalytic category, string action, string label, float time)
    {
        Singleton<GameAnalyticsController>.Instance.SendEvent(string.Format("{0}:{1}:{2}", category.ToString(), action, label), time);
    }

    private void LogEvent(EnumAnalytic category, string action, float time)
    {
        Singleton<GameAnalyticsController>.Instance.SendEvent(string.Format("{0}:{1}", category.ToString(), action), time);
    }

    /// <summary>
    /// Facebook app event with no value to sum and no parameters, sent on every call.
    /// </summary>
    private void LogFbEvent(string logEvent)
    {
        FB.LogAppEvent(logEvent, null, null);
    }

    /// <summary>
    /// Same event, with exactly one string parameter, key to value.
    /// </summary>
    private void LogFbEvent(string logEvent, string key, string value)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[key] = value;
        FB.LogAppEvent(logEvent, null, parameters);
    }

    /// <summary>
    /// Sends the standard app-activation event on every call, with no once-gating.
    /// </summary>
    public void LogFbEventActivated()
    {
        this.LogFbEvent("fb_mobile_activate_app");
    }

    /// <summary>
    /// The bare event name is the once-id, so "fb_mobile_purchase" is sent at most once while
    /// sentOnceEvents keeps it. Returns true when the send is skipped.
    /// </summary>
    private bool LogFbEventOnce(string logEvent)
    {
        if (this.CheckOnceSentEvent(logEvent))
        {
            return true;
        }
        FB.LogAppEvent(logEvent, null, null);
        return false;
    }

    /// <summary>
    /// The once-id folds in key and value, so each distinct value is sent once. Story "S1" gives
    /// the id "fb_mobile_level_achieved_StoryId_S1", while the event itself still goes out under
    /// the plain name with the parameter attached.
    /// </summary>
    private bool LogFbEventOnce(string logEvent, string key, string value)
    {
        string eventId = string.Format("{0}_{1}_{2}", logEvent, key, value);
        if (this.CheckOnceSentEvent(eventId))
        {
            return true;
        }
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[key] = value;
        FB.LogAppEvent(logEvent, null, parameters);
        return false;
    }

    public void LogFbEventPurchased()
    {
        this.LogFbEventOnce("fb_mobile_purchase");
    }

    public void LogFbEventStory(string storyId)
    {
        this.LogFbEventOnce("fb_mobile_level_achieved", "StoryId", storyId);
    }

    /// <summary>
    /// Hit with category and action only; the optional trace comes before the send.
    /// </summary>
    private void LogGaEvent(string category, string action)
    {
        if (AnalyticManager.EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] Category={0}, Action={1}", category, action));
        }
        this.googleAnalytics.LogEvent((new EventHitBuilder()).SetEventCategory(category).SetEventAction(action));
    }

    /// <summary>
    /// Adds a numeric event value, used by SendEndScreen for the collection count.
    /// </summary>
    private void LogGaEvent(string category, string action, long value)
    {
        if (AnalyticManager.EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] Category={0}, Action={1}, Value={2}", category, action, value));
        }
        this.googleAnalytics.LogEvent((new EventHitBuilder()).SetEventCategory(category).SetEventAction(action).SetEventValue(value));
    }

    /// <summary>
    /// eventId is only the dedup key and is independent of category and action; callers build it
    /// from those plus an id. The return value is true when skipped, which SendRoomProp and
    /// SendRoomPropIAP use to stop early.
    /// </summary>
    private bool LogGaOnceEvent(string eventId, string category, string action)
    {
        if (this.CheckOnceSentEvent(eventId))
        {
            if (AnalyticManager.EnableLog)
            {
                Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (Skip)", eventId));
            }
            return true;
        }
        if (AnalyticManager.EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (First)", eventId));
        }
        this.LogGaEvent(category, action);
        return false;
    }

    /// <summary>
    /// Label variant, used by most Send and Show methods.
    /// </summary>
    private void LogGaEvent(string category, string action, string label)
    {
        if (AnalyticManager.EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] Category={0}, Action={1}, Label={2}", category, action, label));
        }
        this.googleAnalytics.LogEvent((new EventHitBuilder()).SetEventCategory(category).SetEventAction(action).SetEventLabel(label));
    }

    /// <summary>
    /// Same gating as the two-argument version, but the first send carries a label.
    /// </summary>
    private bool LogGaOnceEvent(string eventId, string category, string action, string label)
    {
        if (this.CheckOnceSentEvent(eventId))
        {
            if (AnalyticManager.EnableLog)
            {
                Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (Skip)", eventId));
            }
            return true;
        }
        if (AnalyticManager.EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (First)", eventId));
        }
        this.LogGaEvent(category, action, label);
        return false;
    }

    /// <summary>
    /// Sends a screen view rather than an event, gated through the same sentOnceEvents list as the
    /// once-events.
    /// </summary>
    private bool LogGaOnceScreen(string eventId, string screenName)
    {
        if (this.CheckOnceSentEvent(eventId))
        {
            if (AnalyticManager.EnableLog)
            {
                Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (Skip)", eventId));
            }
            return true;
        }
        if (AnalyticManager.EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (First)", eventId));
            Debug.Log(string.Format("[Analytic GAV4] ScreenName={0}", screenName));
        }
        this.googleAnalytics.LogScreen(screenName);
        return false;
    }

    /// <summary>
    /// Argument order changes on the way through: the controller receives currency, amount, id,
    /// iapId, cartType, with id ahead of iapId, unlike this method's own parameter order.
    /// </summary>
    private void LogIapEvent(string currency, int amount, string iapId, string id, string cartType)
    {
        Singleton<GameAnalyticsController>.Instance.SendBusinessEvent(currency, amount, id, iapId, cartType);
    }

    /// <summary>
    /// The cast maps by numeric value, so each ProgressionStatus member must share its number with
    /// the matching SDK status for the intended status to arrive.
    /// </summary>
    private void LogProgress(ProgressionStatus status, string storyId)
    {
        Singleton<GameAnalyticsController>.Instance.SendProgressionEvents((GameAnalyticsSDK.GAProgressionStatus)status, storyId);
    }

    /// <summary>
    /// Unity calls this with true when the app pauses or goes to the background. State is saved
    /// first, then the quit event is sent. Resuming does nothing here.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            this.SaveAnalyticInfo();
            this.SendGameQuit();
        }
    }

    /// <summary>
    /// Never saves null: it substitutes a fresh instance and keeps it as the live state. Save
    /// exceptions are logged, not rethrown, so OnApplicationPause still reaches SendGameQuit.
    /// </summary>
    public void SaveAnalyticInfo()
    {
        if (this.analyticInfo == null)
        {
            this.analyticInfo = new AnalyticInfo();
        }
        try
        {
            Singleton<SaveHelper>.Instance.SaveFile(this.analyticInfo, analyticKey);
        }
        catch
        {
            Debug.LogError("SaveAnalyticInfo ERROR");
        }
    }

    /// <summary>
    /// The enum member name becomes the action segment.
    /// </summary>
    public void SendAboutUs(EnumAboutUs info)
    {
        this.LogEvent(EnumAnalytic.AboutUs, info.ToString());
    }

    public void SendAboutUsBtn()
    {
        this.LogEvent(EnumAnalytic.RoomButton, "AboutButton");
    }

    /// <summary>
    /// Start and end of a sub-mission share the category and label and differ only in action.
    /// </summary>
    public void SendAddSubMission(string missionGroup)
    {
        this.LogEvent(EnumAnalytic.SubMission, "MissionStart", missionGroup);
    }

    public void SendBackRoom()
    {
        this.LogEvent(EnumAnalytic.SpaceButton, "RoomButton");
    }

    public void SendCloudLoadBtn(string storyId)
    {
        this.LogEvent(EnumAnalytic.Option, "LoadGame", storyId);
    }

    public void SendCloudSaveBtn(string storyId)
    {
        this.LogEvent(EnumAnalytic.Option, "SaveGame", storyId);
    }

    public void SendCompleteSubMission(string missionGroup)
    {
        this.LogEvent(EnumAnalytic.SubMission, "MissionEnd", missionGroup);
    }

    /// <summary>
    /// starId becomes the action segment, giving "Database:&lt;starId&gt;".
    /// </summary>
    public void SendDatabase(string starId)
    {
        this.LogEvent(EnumAnalytic.Database, starId);
    }

    /// <summary>
    /// An empty storyID sends nothing. storyID must not be null, since Equals is called on it.
    /// </summary>
    public void SendDatabaseBtn(string storyID)
    {
        if (!storyID.Equals(string.Empty))
        {
            this.LogEvent(EnumAnalytic.RoomButton, "DatabaseButton", storyID);
        }
    }

    /// <summary>
    /// The count is sent as label text, e.g. 3 gives the label "3".
    /// </summary>
    public void SendDoneOneSubMission(int completeSubMissionCount)
    {
        this.LogEvent(EnumAnalytic.SubMission, "TotalComleted", completeSubMissionCount.ToString());
    }

    /// <summary>
    /// playSec is converted to minutes for the GameAnalytics value, so 5400 seconds gives 90. The
    /// collection count is the label there and the numeric value of the Google Analytics hit.
    /// </summary>
    public void SendEndScreen()
    {
        float playMinutes = this.analyticInfo.playSec / 60f;
        string collectionCount = Singleton<SaveInfoManager>.Instance.playerInfo.totalCollectionCount.ToString();
        this.LogEvent(EnumAnalytic.MenuButton, "EndScreen", collectionCount, playMinutes);
        this.LogGaEvent("UI_Results", "Enter", Singleton<SaveInfoManager>.Instance.playerInfo.totalCollectionCount);
    }

    public void SendEndShareFacebook()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "EndShare", "Facebook");
    }

    public void SendEndShareTwitter()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "EndShare", "Twitter");
    }

    /// <summary>
    /// isYes picks the label "OST", otherwise "No".
    /// </summary>
    public void SendEndSupportOST(bool isYes)
    {
        this.LogEvent(EnumAnalytic.MenuButton, "EndSupport", (isYes ? "OST" : "No"));
    }

    /// <summary>
    /// Gated by the firstLaunch flag rather than sentOnceEvents, so SendRestartYes does not re-arm
    /// it; only a new AnalyticInfo with the flag false does. The flag is set after the send.
    /// </summary>
    public void SendFirstLaunch()
    {
        if (this.analyticInfo.firstLaunch)
        {
            return;
        }
        this.LogEvent(EnumAnalytic.Game, "FirstLaunch");
        this.analyticInfo.firstLaunch = true;
    }

    /// <summary>
    /// Its own flag, set after sending, limits this to the first answer. The send looks like
    /// "RoomButton:PropIAP:&lt;storyId&gt;:Yes".
    /// </summary>
    public void SendFirstPropIAPwallSelect(string storyId, bool selectYes)
    {
        if (this.analyticInfo.firstPropIAPwallSelect)
        {
            return;
        }
        this.LogEvent(EnumAnalytic.RoomButton, "PropIAP", storyId, (selectYes ? "Yes" : "No"));
        this.analyticInfo.firstPropIAPwallSelect = true;
    }

    /// <summary>
    /// Reports minutes since the previous found star, then zeroes deltaSec so the next report
    /// measures from here. For example, deltaSec 90 gives the value 1.5.
    /// </summary>
    public void SendFoundStar(string starId)
    {
        float deltaMinutes = this.analyticInfo.deltaSec / 60f;
        this.LogEvent(EnumAnalytic.SpaceEvents, "FoundStar", starId, deltaMinutes);
        this.analyticInfo.deltaSec = 0f;
    }

    /// <summary>
    /// Silent when there is no current mission; otherwise sent once per mission id.
    /// </summary>
    public void SendGameMissionEnd()
    {
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("Game_Mission.End.{0}", currentMissionId), "Game_Mission", "End", currentMissionId);
    }

    /// <summary>
    /// Uses the same "Game_Mission.End." id prefix as the parameterless overload, so a story id
    /// equal to a mission id shares one once-slot.
    /// </summary>
    public void SendGameMissionEnd(string storyId)
    {
        this.LogGaOnceEvent(string.Format("Game_Mission.End.{0}", storyId), "Game_Mission", "End", storyId);
    }

    public void SendGameMissionFound()
    {
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("Game_Mission.Found.{0}", currentMissionId), "Game_Mission", "Found", currentMissionId);
    }

    public void SendGameMissionStart()
    {
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("Game_Mission.Start.{0}", currentMissionId), "Game_Mission", "Start", currentMissionId);
    }

    /// <summary>
    /// Same shared-prefix rule as SendGameMissionEnd(string), with the Start prefix.
    /// </summary>
    public void SendGameMissionStart(string storyId)
    {
        this.LogGaOnceEvent(string.Format("Game_Mission.Start.{0}", storyId), "Game_Mission", "Start", storyId);
    }

    /// <summary>
    /// Reads the last star id from the player save and sends nothing when it is null or empty.
    /// OnApplicationPause calls this on every pause, so it is not once-gated.
    /// </summary>
    public void SendGameQuit()
    {
        string lastStarId = Singleton<SaveInfoManager>.Instance.playerInfo.lastStarId;
        if (string.IsNullOrEmpty(lastStarId))
        {
            return;
        }
        this.LogEvent(EnumAnalytic.Game, "Quit", lastStarId);
    }

    /// <summary>
    /// Talk start and end are each sent once per story id.
    /// </summary>
    public void SendGameTalkEnd(string storyId)
    {
        this.LogGaOnceEvent(string.Format("Game_Talk.End.{0}", storyId), "Game_Talk", "End", storyId);
    }

    public void SendGameTalkStart(string storyId)
    {
        this.LogGaOnceEvent(string.Format("Game_Talk.Start.{0}", storyId), "Game_Talk", "Start", storyId);
    }

    /// <summary>
    /// Skipped unless the Play Games user is authenticated. The increment is playSec truncated to
    /// whole seconds, so 125.7 gives 125.
    /// </summary>
    public void SendGoogleEvent_CompleteIntro()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_COMPLETE_INTRO", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
    }

    /// <summary>
    /// Only zones M1 to M5 map to events; any other value sends nothing. Each uses the same
    /// truncated playSec increment.
    /// </summary>
    public void SendGoogleEvent_CompleteZone(EnumMissionLevel zone)
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        switch (zone)
        {
            case EnumMissionLevel.M1:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_COMPLETE_ZONE_1", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
                break;
            case EnumMissionLevel.M2:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_COMPLETE_ZONE_2", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
                break;
            case EnumMissionLevel.M3:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_COMPLETE_ZONE_3", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
                break;
            case EnumMissionLevel.M4:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_COMPLETE_ZONE_4", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
                break;
            case EnumMissionLevel.M5:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_COMPLETE_ZONE_5", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
                break;
        }
    }

    public void SendGoogleEvent_EndBonus()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_END_BONUS", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
    }

    public void SendGoogleEvent_EndMenuContinue()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_END_MENU_CONTINUE", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
    }

    public void SendGoogleEvent_EndResultScreen()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_END_RESULT_SCREEN", (uint)Singleton<AnalyticManager>.Instance.analyticInfo.playSec);
    }

    /// <summary>
    /// Increments by 1, not by play time. Modes without a case here send nothing.
    /// </summary>
    public void SendGoogleEvent_SelectMode(EnumDifficultyMode mode)
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        switch (mode)
        {
            case EnumDifficultyMode.HARD:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_SELECT_MODE_HARD", 1);
                break;
            case EnumDifficultyMode.VERY_EASY:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_SELECT_MODE_VERY_EASY", 1);
                break;
            case EnumDifficultyMode.EASY:
                PlayGamesPlatform.Instance.Events.IncrementEvent("GPG_EVENT_SELECT_MODE_EASY", 1);
                break;
        }
    }

    /// <summary>
    /// The GameAnalytics event needs a non-empty storyID. The Google Analytics once-event
    /// additionally needs a current mission.
    /// </summary>
    public void SendHintMission(string storyID)
    {
        if (!storyID.Equals(string.Empty))
        {
            this.LogEvent(EnumAnalytic.SpaceEvents, "HintDead", storyID);
            string currentMissionId = this.GetCurrentMissionId();
            if (string.IsNullOrEmpty(currentMissionId))
            {
                return;
            }
            this.LogGaOnceEvent(string.Format("Game_Mission.HintFail.{0}", currentMissionId), "Game_Mission", "HintFail", currentMissionId);
        }
    }

    /// <summary>
    /// Same two-stage rule as SendHintMission, under the HintSection action and id.
    /// </summary>
    public void SendHintSection(string storyID)
    {
        if (!storyID.Equals(string.Empty))
        {
            this.LogEvent(EnumAnalytic.SpaceEvents, "HintSection", storyID);
            string currentMissionId = this.GetCurrentMissionId();
            if (string.IsNullOrEmpty(currentMissionId))
            {
                return;
            }
            this.LogGaOnceEvent(string.Format("Game_Mission.HintSection.{0}", currentMissionId), "Game_Mission", "HintSection", currentMissionId);
        }
    }

    /// <summary>
    /// This method and SendHintV2CompleteInState3 share action "Guide"; only the fourth segment
    /// tells section from star.
    /// </summary>
    public void SendHintV2CompleteInState2(string starId)
    {
        this.LogEvent(EnumAnalytic.SpaceEvents, "Guide", starId, "CompleteGuideSection");
    }

    public void SendHintV2CompleteInState3(string starId)
    {
        this.LogEvent(EnumAnalytic.SpaceEvents, "Guide", starId, "CompleteGuideStar");
    }

    /// <summary>
    /// Needs a current mission. It sends FirstGuide2 once per mission, plus a Guide2 hit on every
    /// call.
    /// </summary>
    public void SendHintV2HudState2(string starId)
    {
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("UI_SpaceHUD.FirstGuide2.{0}", currentMissionId), "UI_SpaceHUD", "FirstGuide2", currentMissionId);
        this.LogGaEvent("UI_SpaceHUD", "Guide2", currentMissionId);
    }

    /// <summary>
    /// Only the once-per-mission FirstGuide3 hit is sent here, with no repeating counterpart.
    /// </summary>
    public void SendHintV2HudState3(string starId)
    {
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("UI_SpaceHUD.FirstGuide3.{0}", currentMissionId), "UI_SpaceHUD", "FirstGuide3", currentMissionId);
    }

    public void SendHintV2NotificationState3(string starId)
    {
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("Game_Notification.Guide3.{0}", currentMissionId), "Game_Notification", "Guide3", currentMissionId);
    }

    /// <summary>
    /// The GameAnalytics event is always sent; the once-per-mission Google Analytics event only
    /// when a mission is current.
    /// </summary>
    public void SendHintV2State2(string starId)
    {
        this.LogEvent(EnumAnalytic.SpaceEvents, "Guide", starId, "StartGuideSection");
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("Game_Mission.Guide2.{0}", currentMissionId), "Game_Mission", "Guide2", currentMissionId);
    }

    public void SendHintV2State3(string starId)
    {
        this.LogEvent(EnumAnalytic.SpaceEvents, "Guide", starId, "StartGuideStar");
        string currentMissionId = this.GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
        {
            return;
        }
        this.LogGaOnceEvent(string.Format("Game_Mission.Guide3.{0}", currentMissionId), "Game_Mission", "Guide3", currentMissionId);
    }

    /// <summary>
    /// Reports the same button to both GameAnalytics and Google Analytics.
    /// </summary>
    public void SendMainMenu_Continue()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "Continue");
        this.LogGaEvent("UI_Menu", "Continue");
    }

    public void SendMainMenu_Merch()
    {
        this.LogGaEvent("UI_Menu", "Merch");
    }

    public void SendMainMenu_Start()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "Start");
        this.LogGaEvent("UI_Menu", "Start");
    }

    public void SendMainMenu_Talk()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "Talk");
    }

    public void SendMainMenuEnter()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "Enter");
    }

    /// <summary>
    /// Maps each listed mode to a label; any mode not listed keeps the initial "Easy". The same
    /// label goes to both backends.
    /// </summary>
    public void SendModeSelect(EnumDifficultyMode mode)
    {
        string label = "Easy";
        switch (mode)
        {
            case EnumDifficultyMode.EASY:
                label = "Easy";
                break;
            case EnumDifficultyMode.HARD:
                label = "Hard";
                break;
            case EnumDifficultyMode.VERY_EASY:
                label = "VeryEasy";
                break;
            case EnumDifficultyMode.PC_2:
                label = "pc2";
                break;
            case EnumDifficultyMode.PC_3:
                label = "pc3";
                break;
        }
        this.LogEvent(EnumAnalytic.MenuButton, "ModeSelect", label);
        this.LogGaEvent("UI_Difficulty", "Select", label);
    }

    /// <summary>
    /// Music and sound share the action "OptionButton"; the label tells them apart. SendOptionBtn
    /// sends that action without a label.
    /// </summary>
    public void SendMusicBtn(bool turnOn)
    {
        string label = (turnOn ? "MusicOn" : "MusicOff");
        this.LogEvent(EnumAnalytic.RoomButton, "OptionButton", label);
    }

    public void SendOptionBtn()
    {
        this.LogEvent(EnumAnalytic.RoomButton, "OptionButton");
    }

    /// <summary>
    /// Only joystick and mouse/keyboard are reported; other control modes send nothing.
    /// </summary>
    public void SendOptionChangeControllerMode(EnumPlatformControl ctrl)
    {
        switch (ctrl)
        {
            case EnumPlatformControl.JOYSTICK:
                this.LogGaEvent("UI_Option", "Control", "Pad");
                break;
            case EnumPlatformControl.MOUSE_KEYBOARD:
                this.LogGaEvent("UI_Option", "Control", "Keyboard");
                break;
        }
    }

    public void SendOptionEnter()
    {
        this.LogGaEvent("UI_Option", "Enter");
    }

    /// <summary>
    /// Reports only the first mode change, using a label built as origin "To" target; HARD to
    /// VERY_EASY sends "Option:HardToVeryEasy:&lt;storyId&gt;". A same-mode pair returns before the
    /// flag is set, so a later real change is still reported.
    /// </summary>
    public void SendOptionFirstChangeGameMode(EnumDifficultyMode originMode, EnumDifficultyMode changeMode, string storyId)
    {
        if (this.analyticInfo.firstChangeGameMode)
        {
            return;
        }
        string modeChange = "EasyToHard";
        switch (originMode)
        {
            case EnumDifficultyMode.EASY:
                switch (changeMode)
                {
                    case EnumDifficultyMode.EASY:
                        return;
                    case EnumDifficultyMode.HARD:
                        modeChange = "EasyToHard";
                        break;
                    case EnumDifficultyMode.VERY_EASY:
                        modeChange = "EasyToVeryEasy";
                        break;
                }
                break;
            case EnumDifficultyMode.HARD:
                switch (changeMode)
                {
                    case EnumDifficultyMode.EASY:
                        modeChange = "HardToEasy";
                        break;
                    case EnumDifficultyMode.HARD:
                        return;
                    case EnumDifficultyMode.VERY_EASY:
                        modeChange = "HardToVeryEasy";
                        break;
                }
                break;
            case EnumDifficultyMode.VERY_EASY:
                switch (changeMode)
                {
                    case EnumDifficultyMode.EASY:
                        modeChange = "VeryEasyToEasy";
                        break;
                    case EnumDifficultyMode.HARD:
                        modeChange = "VeryEasyToHard";
                        break;
                    case EnumDifficultyMode.VERY_EASY:
                        return;
                }
                break;
            case EnumDifficultyMode.PC_2:
                switch (changeMode)
                {
                    case EnumDifficultyMode.PC_2:
                        return;
                    case EnumDifficultyMode.PC_3:
                        modeChange = "Pc2ToPc3";
                        break;
                }
                break;
            case EnumDifficultyMode.PC_3:
                switch (changeMode)
                {
                    case EnumDifficultyMode.PC_2:
                        modeChange = "Pc3ToPc2";
                        break;
                    case EnumDifficultyMode.PC_3:
                        return;
                }
                break;
        }
        this.LogEvent(EnumAnalytic.Option, modeChange, storyId);
        this.analyticInfo.firstChangeGameMode = true;
    }

    public void SendOptionSelectPadCancel()
    {
        this.LogGaEvent("UI_Option", "Control", "PadCancel");
    }

    /// <summary>
    /// Only the first choice is kept, via the paywallSelect flag. GameAnalytics gets the enum name,
    /// while Google Analytics reduces it to Purchase or No.
    /// </summary>
    public void SendPaywallSelect(EnumPaywallSelect select)
    {
        if (this.analyticInfo.paywallSelect)
        {
            return;
        }
        this.LogEvent(EnumAnalytic.IAP, "Paywall", select.ToString());
        this.LogGaEvent("UI_Paywall", (select == EnumPaywallSelect.Purchase ? "Purchase" : "No"));
        this.analyticInfo.paywallSelect = true;
    }

    /// <summary>
    /// Modes not listed keep "Normal".
    /// </summary>
    public void SendPostModeSelect(EnumPostMode mode)
    {
        string label = "Normal";
        switch (mode)
        {
            case EnumPostMode.NORMAL:
                label = "Normal";
                break;
            case EnumPostMode.FREE:
                label = "Free";
                break;
        }
        this.LogGaEvent("UI_PostMode", "Select", label);
    }

    /// <summary>
    /// The answer is the action and the story id is the label, matching SendRateUs's Google
    /// Analytics hit.
    /// </summary>
    public void SendPreRateUs(string storyId, bool selectYes)
    {
        this.LogGaEvent("UI_PreRateUs", (selectYes ? "Yes" : "No"), storyId);
    }

    /// <summary>
    /// An empty storyId sends nothing; it must not be null because Equals is called on it.
    /// SendProgressionStart has no such guard.
    /// </summary>
    public void SendProgressionComplete(string storyId)
    {
        if (storyId.Equals(string.Empty))
        {
            return;
        }
        this.LogProgress(ProgressionStatus.Complete, storyId);
    }

    /// <summary>
    /// Progression start is sent on every call. The screen view is sent once per story, keyed
    /// "#Screen.&lt;storyId&gt;".
    /// </summary>
    public void SendProgressionStart(string storyId)
    {
        this.LogProgress(ProgressionStatus.Start, storyId);
        this.LogGaOnceScreen(string.Format("#Screen.{0}", storyId), storyId);
    }

    public void SendPropWallSelect(string iapId, bool selectYes)
    {
        this.LogGaEvent("UI_PropWall", (selectYes ? "Purchase" : "No"), iapId);
    }

    /// <summary>
    /// Always reports quantity 1 under cart type "Shop" through LogIapEvent.
    /// </summary>
    public void SendPurchase(string iapId, string id, string currency)
    {
        this.LogEvent(EnumAnalytic.IAP, "Purchase", iapId);
        this.LogIapEvent(currency, 1, iapId, id, "Shop");
    }

    public void SendPurchaseGame(string iapId)
    {
        this.LogEvent(EnumAnalytic.IAP, "PurchaseGame", iapId);
    }

    /// <summary>
    /// The same Yes/No answer goes to both backends.
    /// </summary>
    public void SendRateUs(string storyId, bool selectYes)
    {
        string answer = (selectYes ? "Yes" : "No");
        this.LogEvent(EnumAnalytic.IAP, "RateUs", storyId, answer);
        this.LogGaEvent("UI_RateUs", answer, storyId);
    }

    public void SendReposition(string storyID)
    {
        if (!storyID.Equals(string.Empty))
        {
            this.LogEvent(EnumAnalytic.SpaceButton, "RepositionButton", storyID);
        }
    }

    public void SendRepositionYes()
    {
        this.LogEvent(EnumAnalytic.SpaceButton, "RepositionYes");
    }

    /// <summary>
    /// Clears sentOnceEvents after sending, so every once-gated Google Analytics, screen and
    /// Facebook event fires again. Boolean flags such as firstLaunch and paywallSelect are left
    /// untouched.
    /// </summary>
    public void SendRestartYes()
    {
        this.LogEvent(EnumAnalytic.MenuButton, "RestartYes");
        this.LogGaEvent("UI_Menu", "Restart");
        this.analyticInfo.sentOnceEvents.Clear();
    }

    /// <summary>
    /// Shares the once-id "Room_Prop.Select.&lt;storyId&gt;" with SendRoomProp. Whichever method
    /// runs first for a story sends the Google Analytics hit and its own GameAnalytics event; later
    /// calls to either return early.
    /// </summary>
    public void SendRoomPropIAP(string storyId)
    {
        if (this.LogGaOnceEvent(string.Format("Room_Prop.Select.{0}", storyId), "Room_Prop", "Select", storyId))
        {
            return;
        }
        this.LogEvent(EnumAnalytic.RoomButton, "PropIAP", storyId);
    }

    public void SendRoomProp(string storyId)
    {
        if (this.LogGaOnceEvent(string.Format("Room_Prop.Select.{0}", storyId), "Room_Prop", "Select", storyId))
        {
            return;
        }
        this.LogEvent(EnumAnalytic.RoomButton, "Prop", storyId);
    }

    public void SendRoomUp()
    {
        this.LogEvent(EnumAnalytic.RoomButton, "TelescopeButton");
    }

    public void SendScanDead()
    {
        this.LogEvent(EnumAnalytic.Scan, "Dead");
    }

    public void SendScanSolar(string solarStarId)
    {
        this.LogEvent(EnumAnalytic.Scan, "Solar", solarStarId);
    }

    public void SendSelectGamepadEnter()
    {
        this.LogGaEvent("UI_Control", "Enter");
    }

    /// <summary>
    /// Gamepad or keyboard becomes the action; the label is always "Select".
    /// </summary>
    public void SendSelectGamepadPad(bool isGamepad)
    {
        if (isGamepad)
        {
            this.LogGaEvent("UI_Control", "Pad", "Select");
            return;
        }
        this.LogGaEvent("UI_Control", "Keyboard", "Select");
    }

    /// <summary>
    /// Confirm and cancel are both reported under action "Pad".
    /// </summary>
    public void SendSelectGamepadPadConfirm(bool isConfirm)
    {
        if (isConfirm)
        {
            this.LogGaEvent("UI_Control", "Pad", "Confirm");
            return;
        }
        this.LogGaEvent("UI_Control", "Pad", "Cancel");
    }

    public void SendSelectRedeemBtn()
    {
        this.LogGaEvent("UI_VersionRedeem", "Enter");
    }

    /// <summary>
    /// Boolean picks action Confirm or Cancel; the redeem failure and success methods below use the
    /// same category.
    /// </summary>
    public void SendSelectRedeemConfirm(bool confirm)
    {
        this.LogGaEvent("UI_VersionRedeem", (confirm ? "Confirm" : "Cancel"));
    }

    public void SendSelectRedeemFailed()
    {
        this.LogGaEvent("UI_VersionRedeem", "Fail");
    }

    public void SendSelectRedeemSuccess(string iapId)
    {
        this.LogGaEvent("UI_VersionRedeem", "Success", iapId);
    }

    public void SendShopBtn()
    {
        this.LogEvent(EnumAnalytic.RoomButton, "ShopButton");
    }

    public void SendShopCloseBtn()
    {
        this.LogEvent(EnumAnalytic.IAP, "IAPButtonClose");
        this.LogGaEvent("UI_Shop", "Leave");
    }

    public void SendExtendPack_Start(string iapId)
    {
        this.LogGaEvent("UI_ExtendPack", "Start", iapId);
    }

    public void SendShopEquip(string iapId)
    {
        this.LogGaEvent("UI_Shop", "Equip", iapId);
    }

    /// <summary>
    /// Reports the same item id to both backends.
    /// </summary>
    public void SendShopProductBuyBtnClick(string iapItemId)
    {
        this.LogEvent(EnumAnalytic.IAP, "SelectItem", iapItemId);
        this.LogGaEvent("UI_ShopNoTab", "Purchase", iapItemId);
    }

    public void SendShopRedeemBtn()
    {
        this.LogGaEvent("UI_Redeem", "Enter");
    }

    public void SendShopRedeemConfirm(bool confirm)
    {
        this.LogGaEvent("UI_Redeem", (confirm ? "Confirm" : "Cancel"));
    }

    public void SendShopRedeemFailed()
    {
        this.LogGaEvent("UI_Redeem", "Fail");
    }

    public void SendShopRedeemSuccess(string iapId)
    {
        this.LogGaEvent("UI_Redeem", "Success", iapId);
    }

    public void SendShopRestoreBtn()
    {
        this.LogGaEvent("UI_Shop", "Restore");
    }

    public void SendSolarRename(string starId)
    {
        this.LogEvent(EnumAnalytic.SpaceEvents, "SolarRename", starId);
    }

    public void SendSoundBtn(bool turnOn)
    {
        string label = (turnOn ? "SoundOn" : "SoundOff");
        this.LogEvent(EnumAnalytic.RoomButton, "OptionButton", label);
    }

    /// <summary>
    /// An empty storyID sends nothing; null would throw from Equals.
    /// </summary>
    public void SendSpaceMission(string storyID)
    {
        if (!storyID.Equals(string.Empty))
        {
            this.LogEvent(EnumAnalytic.SpaceButton, "MissionButton", storyID);
        }
    }

    public void SendSpaceMissionClose()
    {
        this.LogEvent(EnumAnalytic.SpaceButton, "MissionButtonClose");
    }

    public void SendSurveyClick(bool isYes)
    {
        this.LogGaEvent("UI_MenuButton", "Survey", (isYes ? "Yes" : "No"));
    }

    public void SendSurveyEnter()
    {
        this.LogGaEvent("UI_MenuButton", "Survey", "Enter");
    }

    public void SendTalkSocialFB()
    {
        this.LogEvent(EnumAnalytic.Talk, "Social", "FB");
    }

    public void SendTalkSocialTwitter()
    {
        this.LogEvent(EnumAnalytic.Talk, "Social", "Twitter");
    }

    public void SendTalkSocialWeibo()
    {
        this.LogEvent(EnumAnalytic.Talk, "Social", "Weibo");
    }

    /// <summary>
    /// The track id becomes the action segment, giving "Talk:&lt;trackID&gt;".
    /// </summary>
    public void SendTalkTrackID(string trackID)
    {
        this.LogEvent(EnumAnalytic.Talk, trackID);
    }

    /// <summary>
    /// This console line is written regardless of EnableLog. The time travels as the GameAnalytics
    /// value, not inside the id.
    /// </summary>
    public void SendTalkTrackIDTime(string trackID, float time)
    {
        Debug.Log(string.Format("SendTalkTrackIDTime[{0}][{1}]", trackID, time));
        this.LogEvent(EnumAnalytic.Talk, trackID, time);
    }

    public void SendUIGiftEnter()
    {
        this.LogGaEvent("UI_Gift", "Enter");
    }

    public void SendUIGiftSelect(bool isYes)
    {
        this.LogGaEvent("UI_Gift", (isYes ? "Yes" : "No"));
    }

    public void SendUISelectEnter()
    {
        this.LogGaEvent("UI_Version", "Enter");
    }

    /// <summary>
    /// Reports only the first selection, via the uiSelected flag, which SendRestartYes does not
    /// reset.
    /// </summary>
    public void SendUISelectFirstSelect(EnumUISelect select)
    {
        if (this.analyticInfo.uiSelected)
        {
            return;
        }
        this.LogEvent(EnumAnalytic.IAP, "MainMenuStart", select.ToString());
        this.analyticInfo.uiSelected = true;
    }

    /// <summary>
    /// A null or empty iapID is reported as the Free member name to GameAnalytics and as action
    /// "Free" to Google Analytics. Otherwise the action is Purchase, with the iapID as label.
    /// </summary>
    public void SendUISelectResult(string iapID)
    {
        this.LogEvent(EnumAnalytic.IAP, "MainMenuEnd", (string.IsNullOrEmpty(iapID) ? EnumUISelect.Free.ToString() : iapID));
        if (string.IsNullOrEmpty(iapID))
        {
            this.LogGaEvent("UI_Version", "Free");
            return;
        }
        this.LogGaEvent("UI_Version", "Purchase", iapID);
    }

    public void SendUISocialColleLBEnter(string storyId)
    {
        this.LogGaEvent("UI_Social_Collector", "Enter", storyId);
    }

    public void SendUISocialColleLBFriend(string storyId)
    {
        this.LogGaEvent("UI_Social_Collector", "Friend", storyId);
    }

    public void SendUISocialEnter(string storyId)
    {
        this.LogGaEvent("UI_Social", "Enter", storyId);
    }

    public void SendUISocialScannerLBEnter(string storyId)
    {
        this.LogGaEvent("UI_Social_Scanner", "Enter", storyId);
    }

    public void SendUISocialScannerLBFriend(string storyId)
    {
        this.LogGaEvent("UI_Social_Scanner", "Friend", storyId);
    }

    /// <summary>
    /// starId becomes the action, with no label.
    /// </summary>
    public void SendWorkaround(string starId)
    {
        this.LogGaEvent("UI_StartReport", starId);
    }

    public void ShowMainMenu()
    {
        this.LogGaEvent("UI_Menu", "Enter");
    }

    public void ShowModeSelect()
    {
        this.LogGaEvent("UI_Difficulty", "Enter");
    }

    /// <summary>
    /// The once-id is fixed, so this is sent at most once while sentOnceEvents keeps the id.
    /// </summary>
    public void ShowPaywall()
    {
        this.LogGaOnceEvent("UI_Paywall_Enter", "UI_Paywall", "Enter");
    }

    public void ShowPostModeSelect()
    {
        this.LogGaEvent("UI_PostMode", "Enter");
    }

    public void ShowPreRateUs(string storyId)
    {
        this.LogGaEvent("UI_PreRateUs", "Enter", storyId);
    }

    public void ShowPropWall(string iapId)
    {
        this.LogGaEvent("UI_PropWall", "Enter", iapId);
    }

    public void ShowRateUs(string storyId)
    {
        this.LogGaEvent("UI_RateUs", "Enter", storyId);
    }

    public void ShowShareGifClick(string starId)
    {
        this.LogGaEvent("UI_GIF", "Share", starId);
    }

    public void ShowShareGifEnter(string starId)
    {
        this.LogGaEvent("UI_GIF", "Enter", starId);
    }

    public void ShowShareGifUpload(string starId)
    {
        this.LogGaEvent("UI_GIF", "Upload", starId);
    }

    public void ShowShop()
    {
        this.LogGaEvent("UI_Shop", "Enter");
    }

    /// <summary>
    /// The fixed once-id gives at most one EnterNoRepeat hit per sentOnceEvents lifetime; ShowShop
    /// reports every entry.
    /// </summary>
    public void ShowSteamIAP()
    {
        this.LogGaOnceEvent("UI_Shop.EnterNoRepeat", "UI_Shop", "EnterNoRepeat");
    }
}
