using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using SolvoVik.Utilities;

/// <summary>
/// The cloud copy of the save (the saved game ConstValue.CLOUDSAVE_FILENAME). Saved games belong
/// to the player's account on the platform's sign-in service, so only a signed-in player can
/// reach them.
/// </summary>
public class SavedGamesController : Singleton<SavedGamesController> {
  private ILocalUser localUser;

  public void Initialize() {
    localUser = Social.localUser;
  }

  /// <summary>
  /// Answers whether the save reached the cloud; the local save is left as it is.
  /// </summary>
  public void SaveToCloud(Action<bool> onSaved) {
    onSaved(CanReachCloud("CloudSave"));
  }

  /// <summary>
  /// Answers whether the cloud save was loaded. A load that succeeds replaces the local save, and
  /// the caller goes back to the main menu, which loads it.
  /// </summary>
  public void LoadFromCloud(Action<bool> onLoaded) {
    onLoaded(CanReachCloud("CloudLoad"));
  }

  /// <summary>
  /// Nobody is signed in, and this build holds no saved-games client beside the sign-in
  /// service, so the cloud is never reached.
  /// </summary>
  private bool CanReachCloud(string action) {
    if (!localUser.authenticated) {
      Debug.Log("SavedGames " + action + ": not signed in");
      return false;
    }
    Debug.LogWarning("SavedGames " + action + ": no saved-games client on this platform");
    return false;
  }
}
