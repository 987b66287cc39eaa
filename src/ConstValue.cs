/*
 * Collects fixed game-wide values in one static class. These include story and sub-trigger
 * identifiers, localization key names and prefixes, star, story, mission and room ids, depth
 * values for the camera and characters, tuning numbers and web endpoint templates. Every field is
 * static readonly rather than const, so values are assigned when the class is initialized and read
 * at run time. As a consequence, none of them can appear where C# needs a compile-time constant,
 * such as switch case labels or attribute arguments. A few fields compute their value from Screen
 * or Random during that initialization and keep it for the rest of the session.
 */
using UnityEngine;

public static class ConstValue
{
    /// <summary>
    /// Selects the Mobile member of GameGroup; code comparing against it reads this value at run
    /// time.
    /// </summary>
    public static readonly GameGroup GAME_GROUP = GameGroup.Mobile;
    public static readonly float SPACELAYER_UPDATETIME = 20;

    public static readonly string SYSTEM_STAR_NAME = "StarFinderKey";
    /// <summary>
    /// The pair forms a range from 0.01 to 0.09, so keep MIN no larger than MAX when tuning either
    /// one.
    /// </summary>
    public static readonly float NOGOOD_PLANET_SCORE_MIN = 0.01f;
    public static readonly float NOGOOD_PLANET_SCORE_MAX = 0.09f;

    public static readonly int ASCII_b = 98;
    public static readonly int MISSION_DURATION_DEF = 2343;
    public static readonly int ORBITAL_CYCLE_MAX = 748;
    public static readonly int SYSTEMS_OBSERVED = 364728;


    /// <summary>
    /// Three counts in ascending order, 1, 100 and 4000; each is a separate field and can be tuned
    /// independently.
    /// </summary>
    public static readonly int TUTORIAL_EARTHLIKE_CNT = 1;
    public static readonly int DEFAULT_EARTHLIKE_CNT = 100;
    public static readonly int TARGET_EARTHLIKE_CNT = 4000;

    /// <summary>
    /// Declared as a float, so a fractional number of seconds is allowed.
    /// </summary>
    public static readonly float ForceCloseStarReportSeconds = 10;

    /// <summary>
    /// Plain names compared as text, so renaming a matching image or localization entry means
    /// editing the value here too.
    /// </summary>
    public static readonly string SYSTEM_AVATAR_IMG = "Avatar_Ship_N";
    public static readonly string SYSTEM_AVATAR_NAME_LOCKEY = "Avatar_Ship";
    public static readonly string UNABLE_MISSION_AVATAR_IMG = "Avatar_Hero_Sad";


    public static readonly string TUTORIAL_SCANFAIL_STARID = "DeadStarSmallBlue";
    public static readonly string TUTORIAL_SCANSUCCESS_STARID = "T_AtlasDebris_Dark";


    public static readonly string DOG_STARID = "S_Special_CanisMajor";
    public static readonly string CAT_STARID = "S_Special_CatsEye";

    /// <summary>
    /// Trigger identifiers compared as case-sensitive strings, so a change here has to be matched
    /// exactly in any text that uses it.
    /// </summary>
    public static readonly string STORYTRIGGER_CUTSCENE = "Cutscene";
    public static readonly string STORYTRIGGER_INGAMECUTSCENE = "InGameCut";

    public static readonly string STORYTRIGGER_ROOM = "Room";
    public static readonly string STORYTRIGGER_ROOMSTATE = "RoomState";
    public static readonly string STORYTRIGGER_HEROINE_SHOW = "HeroineShow";

    public static readonly string STORYTRIGGER_GOTOROOMTILE = "GotoRoomTile";
    public static readonly string STORYTRIGGER_RESET_HEROPOS = "ResetHeroPos";
    public static readonly string STORYTRIGGER_DETECTOR_TURNON = "DetectorTurnOn";
    public static readonly string STORYTRIGGER_DETECTOR_TURNOFF = "DetectorTurnOff";
    public static readonly string STORYTRIGGER_ROOMBGM_PLAY = "RoomBGMPlay";
    public static readonly string STORYTRIGGER_SPACEBGM_PLAY = "SpaceBGMPlay";
    public static readonly string STORYTRIGGER_BGM_MUTE = "BGMMute";
    public static readonly string STORYTRIGGER_CHANGEPANEL = "ChangePanel";
    public static readonly string STORYTRIGGER_RATEUS = "RateUs";
    public static readonly string STORYTRIGGER_FREEMODE = "FreeMode";
    public static readonly string STORYTRIGGER_GAMEPROGRESS = "GameProgress";
    public static readonly string STORYTRIGGER_MISSIONGROUP = "MissionGroup";
    public static readonly string STORYTRIGGER_MAINCAM_EFFECT = "MainCamEffect";

    /// <summary>
    /// Sub-trigger names share the same string-matching rule as the story triggers above.
    /// </summary>
    public static readonly string SUBTRIGGER_MISSIONTUTORIAL = "MissionTutorial";
    public static readonly string SUBTRIGGER_DETECTOR = "Detector";
    public static readonly string SUBTRIGGER_FILTER = "Filter";
    public static readonly string SUBTRIGGER_PAYWALL = "Paywall";
    public static readonly string SUBTRIGGER_FINALMISSION = "FinalMission";

    public static readonly string SUBTRIGGER_UI_TARGET_COORDINATES = "UITargetCoordinates";
    public static readonly string SUBTRIGGER_UI_TARGET_SECTION = "UITargetSection";
    public static readonly string SUBTRIGGER_UI_TARGET_ZONE = "UITargetZone";
    public static readonly string SUBTRIGGER_ROOMMOVE_KEYBOARD_TUTORIAL = "RoomMoveKeyboardTutorial";
    public static readonly string SUBTRIGGER_ROOMPROP_TUTORIAL = "RoomPropTutorial";
    /// <summary>
    /// The value sits on a later line after a blank line, but it is still a single declaration.
    /// </summary>
    public static readonly string SUBTRIGGER_CHECK_MISSION

        = "CheckMission";

    public static readonly string TAG_ROOMTILE = "RoomTile";

    public static readonly string FIRSTROOM_NAME = "Tile01_CentralRoom";
    public static readonly string LASTROOM_NAME = "Tile07_ExitRoom";

    public static readonly string HINT_SECTION_COORDIATELOCKEY = "CoordiateBase_A1";

    /// <summary>
    /// Each value ends in an underscore, so a key built by appending an id needs no separator of
    /// its own.
    /// </summary>
    public static readonly string LOCKEY_AVATAR = "Avatar_";
    public static readonly string LOCKEY_MISSIONHEADER = "MissionHeader_";
    public static readonly string LOCKEY_MISSIONDESCRIPTION = "MissionDescription_";
    public static readonly string LOCKEY_PLANETDESCRIPTION = "PlanetDescription_";
    public static readonly string LOCKEY_LOCKMESSAGE = "LockMessage_";
    public static readonly string LOCKEY_UNLOCKMESSAGE = "UnlockMessage_";

    public static readonly string LOCKEY_NOSECTION = "NoSection";

    /// <summary>
    /// FREEMODE_PREMISSIONID below holds the same text as STORYTRIGGER_FREEMODE. They are separate
    /// fields, so editing one leaves the other unchanged.
    /// </summary>
    public static readonly string FREEMODE_STORYID = "FreeMode_1";
    public static readonly string FREEMODE_HEROTALK = "FreeModeHero_1";
    public static readonly string FREEMODE_HEROINETALK = "FreeModeLisa_1";
    public static readonly string FREEMODE_PREMISSIONID = "FreeMode";

    public static readonly string OPENING_STORYID = "One_1";
    public static readonly string EARTH_STORYID = "Last_1";
    public static readonly string EARTH_STARID = "M5_EarthMoon";
    public static readonly string EARTH_MISSIONID = "M5_2_1";

    public static readonly string SERIES_SEASON_1 = "Series_Season1";

    public static readonly string SLIDE_CREDIT = "Slide_Credit";

    /// <summary>
    /// ResetCameraPos in CameraGroupController places the main camera at this z. HERO_Z and PET_Z
    /// sit 5 and 3 units above it in z, between the camera and z = 0.
    /// </summary>
    public static readonly float Cam_Z = -10;
    public static readonly float HERO_Z = -5;
    public static readonly float PET_Z = -7;
    public static readonly string TAG_SPACEHUDBTN = "TagSpaceHUDBtn";

    /// <summary>
    /// Two question marks, the same text held by MISSION_SECTION_NO_SECTION and STAR_POS_UNKNOW.
    /// Each is its own field, so changing one does not change the others.
    /// </summary>
    public static readonly string PLANET_PERCENT_ZERO = "??";

    public static readonly string BGM_MAIN_VOLUME = "BGMMainVolume";

    public static readonly string IAP_THANKFORBUY = "UIShop_ConfirmBuy";
    public static readonly string IAP_THANKFORFOLLOW = "UIShop_ConfirmFollow";
    public static readonly string IAP_STORE_OPUS2 = "Store_OPUS2";

    /// <summary>
    /// These social, rating and web links share one redirect page and differ only in the value of
    /// the game query parameter.
    /// </summary>
    public static readonly string FACEBOOK_LINK = "http://redirect.studio.example/OurGamesRedirect.html?game=Social_Facebook";
    public static readonly string TWITTER_LINK = "http://redirect.studio.example/OurGamesRedirect.html?game=Social_Twitter";
    public static readonly string WEIBO_LINK = "http://redirect.studio.example/OurGamesRedirect.html?game=Social_Weibo";
    public static readonly string RATEUS_LINK = "http://redirect.studio.example/OurGamesRedirect.html?game=RateOPUS";
    public static readonly string RATEUS_LINK_UG = "http://redirect.studio.example/OurGamesRedirect.html?game=RateOPUS_UG";
    public static readonly string WEB_LINK = "http://redirect.studio.example/OurGamesRedirect.html?game=Social_Web";
    public static readonly string MERCH_LINK = "http://www.studio.example/merchandise/";

    /// <summary>
    /// Requested as a fixed address. Unlike the three links below, it carries no random suffix.
    /// </summary>
    public static readonly string SETTING_LINK = "http://redirect.studio.example/GameSetting.json";

    /// <summary>
    /// Random resolves to UnityEngine.Random because only UnityEngine is imported here. The float
    /// from 0 to 1 is appended once at class initialization, so the query text varies between runs
    /// but stays the same for every read within one run.
    /// </summary>
    public static readonly string DISCOUNT_LINK = "http://redirect.studio.example/DiscountSetting.json?" + Random.value;

    public static readonly string STRING_LINK = "http://redirect.studio.example/StringSetting.json?" + Random.value;

    public static readonly string SURVEY_SETTING = "http://redirect.studio.example/SurveySetting.json?" + Random.value;

    /// <summary>
    /// The {0} and {1} markers are string.Format placeholders. REGISTER_LINK needs one argument and
    /// the claim and exchange links need two each, or Format throws FormatException.
    /// </summary>
    public static readonly string REGISTER_LINK = "http://service.studio.example/Redeem/api/Register/d/{0}";
    public static readonly string REDEEM_CLAIM_LINK = "http://service.studio.example/Redeem/ShareGame/{0}/Game_com.solvovik.opus01/{1}";
    public static readonly string REDEEM_EXCHANGE_LINK = "http://service.studio.example/Redeem/api/Exchange/d/{0}/r/{1}";

    public static readonly string LOCKEY_EXITMAIN = "UIExitMain";
    public static readonly string LOCKEY_EXITGAME = "UIExitGame";

    public static readonly string GLITCH_TURBO_STORYID = "Four_3";

    public static readonly string MISSION_SECTION_NO_SECTION = "??";
    public static readonly string STAR_POS_UNKNOW = "??";

    /// <summary>
    /// A save already written under this name is no longer found through this field if the value
    /// changes.
    /// </summary>
    public static readonly string CLOUDSAVE_FILENAME = "OPUS_CLOUD_SAVE";

    public static readonly string LOCKEY_REDEEM = "UIShop_Redeem";
    public static readonly string LOCKEY_INPUT_REDEEM = "UINotification_InputRedeem";
    public static readonly string LOCKEY_REDEEM_INPUT_RETRY = "UINotification_InputRetry";
    public static readonly string LOCKEY_REDEEM_INPUT_SUCCESS = "UINotification_InputSuccess";

    public static readonly string CONTROLGUIDE_ANI_KEY = "MOUSEOVER";

    /// <summary>
    /// Ten question marks, longer than the two-character text used by the other unknown-value
    /// fields.
    /// </summary>
    public static readonly string MISSIONINFO_UNKNOW = "??????????";

    public static readonly string DORRARIA = "DORRARIA";

    /// <summary>
    /// Scales a rectangle laid out for a 1080×1920 reference screen, at x 0, y 230, width 1080 and
    /// height 1430, to the current Screen size, truncating each result with the int cast. On a
    /// 720×1280 screen this gives y = (int)(230 × 0.6667) = 153, width = (int)(1080 × 0.6667) = 720
    /// and height = (int)(1430 × 0.6667) = 953. The value is computed once at class initialization,
    /// so later resolution changes are not reflected.
    /// </summary>
    public static readonly Rect CAPTURE_RECT = new Rect(0, (int)(230f * (Screen.height / 1920f)), (int)(1080f * (Screen.width / 1080f)), (int)(1430f * (Screen.height / 1920f)));
}
