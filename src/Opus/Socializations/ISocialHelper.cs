// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

namespace Opus.Socializations {
  public interface ISocialHelper {
    ILeaderboard LoadLeaderboard(string p0, UnityEngine.SocialPlatforms.Range p1, Action<bool> p2, UserScope p3, TimeScope p4);
    ILocalUser localUser { get; }
    bool ReportAchievementProgress(string p0, float p1, Action<bool> p2);
    bool ReportScore(string p0, int p1);
    void Initialize(object p0);
    void LoadAchievements(Action<IAchievement[]> p0);
    void LoadAchievementsDesc(Action<IAchievementDescription[]> p0);
    void LoadFriends(Action<bool, IUserProfile[]> p0);
    void LoadScores(string p0, Action<IScore[]> p1);
    void LoadUsers(string[] p0, Action<IUserProfile[]> p1);
    void ShowAchievement();
    void ShowLeaderboard();
  }
}
