// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Communication {
  public class GameCenter {
    public ILeaderboard LoadLeaderboard(string p0, UnityEngine.SocialPlatforms.Range p1, Action<bool> p2, UserScope p3, TimeScope p4) { throw new System.NotImplementedException(); }
    public ILocalUser localUser;
    public bool ReportAchievementProgress(string p0, float p1, Action<bool> p2) { throw new System.NotImplementedException(); }
    public bool ReportScore(string p0, int p1) { throw new System.NotImplementedException(); }
    public void Authenticate(Action<bool> p0) { throw new System.NotImplementedException(); }
    public void Initialize() { throw new System.NotImplementedException(); }
    public void LoadAchievements(Action<IAchievement[]> p0) { throw new System.NotImplementedException(); }
    public void LoadAchievementsDesc(Action<IAchievementDescription[]> p0) { throw new System.NotImplementedException(); }
    public void LoadFriends(Action<bool, IUserProfile[]> p0) { throw new System.NotImplementedException(); }
    public void LoadScores(string p0, Action<IScore[]> p1) { throw new System.NotImplementedException(); }
    public void LoadUsers(string[] p0, Action<IUserProfile[]> p1) { throw new System.NotImplementedException(); }
    public void ShowAchievementUI() { throw new System.NotImplementedException(); }
    public void ShowDefaultAchievementCompletionBanner(bool p0) { throw new System.NotImplementedException(); }
    public void ShowLeaderboardUI() { throw new System.NotImplementedException(); }
  }
}
