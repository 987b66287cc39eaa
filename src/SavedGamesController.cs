// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SavedGamesController : SolvoVik.Utilities.Singleton<SavedGamesController> {
  public void Initialize() { throw new System.NotImplementedException(); }
  public void LoadFromCloud(Action<bool> p0) { throw new System.NotImplementedException(); }
  public void SaveToCloud(Action<bool> p0) { throw new System.NotImplementedException(); }
}
