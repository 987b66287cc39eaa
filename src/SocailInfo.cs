// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SocailInfo {
  public Dictionary<EnumGameCenterAchievemnetId, bool> achievements = new Dictionary<EnumGameCenterAchievemnetId, bool>();
  public List<string> propStoryIds = new List<string>();
  public bool AddAchievement(EnumGameCenterAchievemnetId p0) { throw new System.NotImplementedException(); }
  public bool UpdateAchievement(EnumGameCenterAchievemnetId p0, bool p1) { throw new System.NotImplementedException(); }
  public int subMissionCompleteCnt;
}
