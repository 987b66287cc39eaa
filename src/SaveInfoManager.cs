using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;

/// <summary>
/// The game's save: the options (OPTIONINFO), the saved game (PLAYERINFO) and the device id
/// (DEVICEID), each a record of SaveHelper. Changes stay in memory until SaveOptionInfo or
/// SaveGame writes them.
/// </summary>
public class SaveInfoManager : Singleton<SaveInfoManager> {
  const string OptionKey = "OPTIONINFO";
  const string PlayerKey = "PLAYERINFO";
  const string DeviceIdKey = "DEVICEID";

  private OptionInfo _OptionInfo;
  /// <summary>
  /// Loaded on first access. With nothing saved, a new OptionInfo takes the system language that
  /// LanguageManager.PreGetSystemLanguage left in LocalizationManager.
  /// </summary>
  public OptionInfo optionInfo {
    get {
      if (_OptionInfo == null) {
        _OptionInfo = SaveHelper.Instance.LoadFile<OptionInfo>(OptionKey);
        if (_OptionInfo == null) {
          _OptionInfo = new OptionInfo();
          _OptionInfo.language = LocalizationManager.Instance.nowLanguage;
        }
      }
      return _OptionInfo;
    }
  }

  /// <summary>
  /// Null until LoadGame.
  /// </summary>
  public PlayerInfo playerInfo;

  /// <summary>
  /// Kept for the whole run, so RestoreDeviceId can write it back after PlayerPrefs.DeleteAll.
  /// </summary>
  public string deviceId { get; private set; }

  /// <summary>
  /// The memories of the last game that InitPlayerInfo reset, waiting for RestoreMemory.
  /// </summary>
  private List<string> keptMemories = new List<string>();

  #region Save / Load
  /// <summary>
  /// Returns whether there is a saved game to continue. Without a save, playerInfo becomes a new
  /// game (not saved until SaveGame); a save whose opening has not run yet (as a restart leaves
  /// it) is loaded but starts as a new game.
  /// </summary>
  public bool LoadGame() {
    PlayerInfo info = SaveHelper.Instance.LoadFile<PlayerInfo>(PlayerKey);
    if (info == null) {
      InitPlayerInfo(new PlayerInfo());
      return false;
    }
    playerInfo = info;
    return !CheckProgress(EnumGameProgress.INTRO_CUTSCENE);
  }

  public void SaveGame() {
    SaveHelper.Instance.SaveFile(playerInfo, PlayerKey);
  }

  public void SaveOptionInfo() {
    SaveHelper.Instance.SaveFile(optionInfo, OptionKey);
  }

  /// <summary>
  /// Resets info to a new game and makes it the current game. The memories info had collected
  /// are kept aside for RestoreMemory.
  /// </summary>
  public void InitPlayerInfo(PlayerInfo info) {
    keptMemories.Clear();
    for (int i = 0; i < info.collectionInfos.Count; i++) {
      if (info.collectionInfos[i].isMemory) {
        keptMemories.Add(info.collectionInfos[i].collectionId);
      }
    }
    info.Init();
    playerInfo = info;
  }

  /// <summary>
  /// Puts the memories kept by InitPlayerInfo back into the collection (as already seen) and
  /// saves. Nothing happens when none are kept.
  /// </summary>
  public void RestoreMemory() {
    if (keptMemories.Count == 0) {
      return;
    }
    for (int i = 0; i < keptMemories.Count; i++) {
      if (GetCollectionInfo(keptMemories[i]) == null) {
        playerInfo.collectionInfos.Add(new CollectionInfo {
          collectionId = keptMemories[i],
          isMemory = true,
          isNew = false
        });
      }
    }
    keptMemories.Clear();
    SaveGame();
  }

  /// <summary>
  /// Reads the saved device id, or makes and saves one on the first run.
  /// </summary>
  public void InitialDeviceId() {
    deviceId = SaveHelper.Instance.LoadFile<string>(DeviceIdKey);
    if (string.IsNullOrEmpty(deviceId)) {
      deviceId = System.Guid.NewGuid().ToString("N");
      SaveHelper.Instance.SaveFile(deviceId, DeviceIdKey);
    }
  }

  /// <summary>
  /// Writes the device id of this run back, after PlayerPrefs.DeleteAll wiped it.
  /// </summary>
  public void RestoreDeviceId() {
    SaveHelper.Instance.SaveFile(deviceId, DeviceIdKey);
  }
  #endregion

  #region Progress
  public bool CheckProgress(EnumGameProgress progress) {
    return playerInfo.gameProgress.Contains(progress);
  }

  /// <summary>
  /// A flag already held is not added twice.
  /// </summary>
  public void AddProgress(EnumGameProgress progress) {
    if (!playerInfo.gameProgress.Contains(progress)) {
      playerInfo.gameProgress.Add(progress);
    }
  }

  /// <summary>
  /// Returns whether the flag was held.
  /// </summary>
  public bool RemoveProgress(EnumGameProgress progress) {
    return playerInfo.gameProgress.Remove(progress);
  }
  #endregion

  #region Product
  /// <summary>
  /// Whether the product is owned.
  /// </summary>
  public bool CheckProduct(EnumProduct product) {
    return playerInfo.products.ContainsKey(product);
  }

  /// <summary>
  /// Whether the product is owned; isEquip tells whether an owned product is shown (false when
  /// not owned).
  /// </summary>
  public bool CheckProduct(EnumProduct product, out bool isEquip) {
    return playerInfo.products.TryGetValue(product, out isEquip);
  }

  /// <summary>
  /// Records the product as owned, shown or not. This is how a purchase or a redeem is saved
  /// (ProductManager); equip and unequip change the shown flag of an owned product.
  /// </summary>
  public void UpdateProduct(EnumProduct product, bool isEquip) {
    playerInfo.products[product] = isEquip;
  }
  #endregion

  #region Collection
  /// <summary>
  /// Null when the collection has no entry with that id.
  /// </summary>
  public CollectionInfo GetCollectionInfo(string collectionId) {
    return playerInfo.collectionInfos.Find(c => c.collectionId == collectionId);
  }

  /// <summary>
  /// Adds a seen cutscene to the collection as a new memory, once.
  /// </summary>
  public void AddCollectionMemory(string cutsceneName) {
    if (GetCollectionInfo(cutsceneName) != null) {
      return;
    }
    playerInfo.collectionInfos.Add(new CollectionInfo {
      collectionId = cutsceneName,
      isMemory = true,
      isNew = true
    });
  }

  public int GetCollectionNewCount() {
    return playerInfo.collectionInfos.FindAll(c => c.isNew).Count;
  }

  public bool CheckCollectionNew() {
    return GetCollectionNewCount() > 0;
  }

  /// <summary>
  /// Whether the star has been scanned: a collected planet for Exoplanet and Unknown stars, a
  /// kept star for dead stars, the scanned lists for FoundSolar and FoundLisa.
  /// </summary>
  public bool CheckOwnStarInfo(StarBase star) {
    return CheckOwnStarInfo(star.starGoogleData);
  }

  public bool CheckOwnStarInfo(StarGoogleData googleData) {
    switch (googleData.starType) {
      case EnumStarType.FoundSolar:
        return playerInfo.scanedSolarPlanet.Contains(googleData.starId);
      case EnumStarType.FoundLisa:
        return playerInfo.scanedLisaStar.Contains(googleData.starId);
      default:
        return null != GetStarInfo(googleData, null);
    }
  }

  /// <summary>
  /// The saved entry of a scanned star: a CollectionInfo for Exoplanet and Unknown stars, a
  /// StarInfo for Dead and DeadWithPlanet stars; null otherwise or when not scanned.
  /// </summary>
  public StarInfo GetStarInfo(StarGoogleData googleData, StarBaseData baseData) {
    switch (googleData.starType) {
      case EnumStarType.Exoplanet:
      case EnumStarType.Unknown:
        return playerInfo.collectionInfos.Find(c => !c.isMemory && c.starId == googleData.starId);
      case EnumStarType.Dead:
      case EnumStarType.DeadWithPlanet:
        return playerInfo.starInfos.Find(s => s.starId == googleData.starId);
      default:
        return null;
    }
  }
  #endregion

  #region Mission
  /// <summary>
  /// The mission the player holds for that star, or null.
  /// </summary>
  public MissionInfo GetMissionInfo(string starId) {
    return playerInfo.missionInfos.Find(m => m.starId == starId);
  }

  /// <summary>
  /// Whether the player holds a mission of that group.
  /// </summary>
  public bool CheckMissionGroup(string missionGroup) {
    return playerInfo.missionInfos.Exists(m => m.missionGroup == missionGroup);
  }
  #endregion
}
