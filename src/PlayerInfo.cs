// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfo {
  public AudioBGM.AudioCallType currentRoomBGM;
  public AudioBGM.AudioCallType currentSpaceBGM;
  public EnumPostMode postMode;
  public List<int> tutorialStarKeys = new List<int>();
  public List<string> scanedLisaStar = new List<string>();
  public List<string> scanedSolarPlanet = new List<string>();
  public VoltageState roomVoltageState;
  public bool canPlayFreeMode;
  public bool isFoundEarth;
  public int findStarCount;
  public int renameStarCount;
  public int rowScanCount;
  public int totalCollectionCount;
  public string lastStarId;
  public string lastStoryId;
}
