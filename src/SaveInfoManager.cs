// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaveInfoManager : SolvoVik.Utilities.Singleton<SaveInfoManager> {
  public CollectionInfo GetCollectionInfo(string p0) { throw new System.NotImplementedException(); }
  public MissionInfo GetMissionInfo(string p0) { throw new System.NotImplementedException(); }
  public OptionInfo optionInfo;
  public PlayerInfo playerInfo;
  public bool CheckCollectionNew() { throw new System.NotImplementedException(); }
  public bool CheckMissionGroup(string p0) { throw new System.NotImplementedException(); }
  public bool CheckOwnStarInfo(StarBase p0) { throw new System.NotImplementedException(); }
  public bool CheckProduct(EnumProduct p0) { throw new System.NotImplementedException(); }
  public bool CheckProduct(EnumProduct p0, out bool p1) { throw new System.NotImplementedException(); }
  public bool CheckProgress(EnumGameProgress p0) { throw new System.NotImplementedException(); }
  public bool LoadGame() { throw new System.NotImplementedException(); }
  public bool RemoveProgress(EnumGameProgress p0) { throw new System.NotImplementedException(); }
  public int GetCollectionNewCount() { throw new System.NotImplementedException(); }
  public object GetStarInfo(StarGoogleData p0, StarBaseData p1) { throw new System.NotImplementedException(); }
  public void AddCollectionMemory(string p0) { throw new System.NotImplementedException(); }
  public void AddProgress(EnumGameProgress p0) { throw new System.NotImplementedException(); }
  public void InitPlayerInfo(PlayerInfo p0) { throw new System.NotImplementedException(); }
  public void InitialDeviceId() { throw new System.NotImplementedException(); }
  public void RestoreDeviceId() { throw new System.NotImplementedException(); }
  public void RestoreMemory() { throw new System.NotImplementedException(); }
  public void SaveGame() { throw new System.NotImplementedException(); }
  public void SaveOptionInfo() { throw new System.NotImplementedException(); }
  public void UpdateProduct(EnumProduct p0, bool p1) { throw new System.NotImplementedException(); }
}
