using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The saved game. A new PlayerInfo is a new game (see Init).
/// </summary>
[Serializable]
public class PlayerInfo {
  /// <summary>
  /// The progress flags the player holds. A TUTORIAL_ flag, INTRO_CUTSCENE or HEROINE_SHOW is a
  /// step still to come and is removed once done; the other flags are granted as the story
  /// reaches them.
  /// </summary>
  public List<EnumGameProgress> gameProgress;
  /// <summary>
  /// Owned products, each with whether it is shown (equipped).
  /// </summary>
  public Dictionary<EnumProduct, bool> products;
  public List<CollectionInfo> collectionInfos;
  /// <summary>
  /// Scanned stars that are not collected as planets (dead stars).
  /// </summary>
  public List<StarInfo> starInfos;
  public List<MissionInfo> missionInfos;
  public List<int> tutorialStarKeys;
  /// <summary>
  /// Star ids of the scanned FoundLisa and FoundSolar stars.
  /// </summary>
  public List<string> scanedLisaStar;
  public List<string> scanedSolarPlanet;

  public EnumPostMode postMode;
  public VoltageState roomVoltageState;
  public AudioBGM.AudioCallType currentRoomBGM;
  public AudioBGM.AudioCallType currentSpaceBGM;
  public bool canPlayFreeMode;
  public bool isFoundEarth;
  public int findStarCount;
  public int renameStarCount;
  public int rowScanCount;
  public string lastStarId;
  public string lastStoryId;

  /// <summary>
  /// Planets and memories together.
  /// </summary>
  [JsonIgnore]
  public int totalCollectionCount {
    get { return collectionInfos.Count; }
  }

  public PlayerInfo() {
    Init();
  }

  /// <summary>
  /// Puts every field to a new game's value: the opening steps and the tutorials still to come,
  /// nothing owned or collected, normal post mode with a stable room.
  /// </summary>
  public void Init() {
    gameProgress = new List<EnumGameProgress> {
      EnumGameProgress.TUTORIAL_TITLE,
      EnumGameProgress.INTRO_CUTSCENE,
      EnumGameProgress.HEROINE_SHOW,
      EnumGameProgress.TUTORIAL_ROOMHUD,
      EnumGameProgress.TUTORIAL_MISSION,
      EnumGameProgress.TUTORIAL_DETECTOR,
      EnumGameProgress.TUTORIAL_FILTER,
      EnumGameProgress.TUTORIAL_SCAN_AGAIN,
      EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD,
      EnumGameProgress.TUTORIAL_ROOMPROP,
      EnumGameProgress.TUTORIAL_SPACEMOVE,
    };
    products = new Dictionary<EnumProduct, bool>();
    collectionInfos = new List<CollectionInfo>();
    starInfos = new List<StarInfo>();
    missionInfos = new List<MissionInfo>();
    tutorialStarKeys = new List<int>();
    scanedLisaStar = new List<string>();
    scanedSolarPlanet = new List<string>();

    postMode = EnumPostMode.NORMAL;
    roomVoltageState = VoltageState.STABLE;
    currentRoomBGM = AudioBGM.AudioCallType.BGM_STAGE_ONE;
    currentSpaceBGM = AudioBGM.AudioCallType.BGM_MUTE;
    canPlayFreeMode = false;
    isFoundEarth = false;
    findStarCount = 0;
    renameStarCount = 0;
    rowScanCount = 0;
    lastStarId = string.Empty;
    lastStoryId = string.Empty;
  }
}
