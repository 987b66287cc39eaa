// Engine stand-in: UnityEngine.Social: a sign-in service where nobody is signed in: Authenticate answers false, reports are refused, loads find nothing and the service's screens cannot show.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
  public static class Social
  {
    sealed class LocalUser : ILocalUser
    {
      public string userName { get { return "Uninitialized"; } }
      public string id { get { return "0"; } }
      public bool authenticated { get { return false; } }
      public IUserProfile[] friends { get { return new IUserProfile[0]; } }

      /// <summary>
      /// Always answers false; Unity's local fallback platform signs the user in and answers true.
      /// </summary>
      public void Authenticate(Action<bool> callback)
      {
        Debug.Log("Social: nobody can sign in here");
        if (callback != null) callback(false);
      }

      public void LoadFriends(Action<bool> callback)
      {
        if (callback != null) callback(false);
      }
    }

    sealed class Leaderboard : ILeaderboard
    {
      public string id { get; set; }
      public UserScope userScope { get; set; }
      public SocialPlatforms.Range range { get; set; }
      public TimeScope timeScope { get; set; }
      public bool loading { get { return false; } }
      public IScore[] scores { get { return new IScore[0]; } }

      public void LoadScores(Action<bool> callback)
      {
        if (callback != null) callback(false);
      }
    }

    static readonly ILocalUser user = new LocalUser();

    public static ILocalUser localUser { get { return user; } }

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
      Debug.Log("Social.ReportProgress refused (nobody signed in): " + achievementID);
      if (callback != null) callback(false);
    }

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
      Debug.Log("Social.ReportScore refused (nobody signed in): " + board);
      if (callback != null) callback(false);
    }

    public static void LoadAchievements(Action<IAchievement[]> callback)
    {
      if (callback != null) callback(new IAchievement[0]);
    }

    public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
    {
      if (callback != null) callback(new IAchievementDescription[0]);
    }

    public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
    {
      if (callback != null) callback(new IScore[0]);
    }

    public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
    {
      if (callback != null) callback(new IUserProfile[0]);
    }

    public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

    public static void ShowAchievementsUI() { Debug.Log("Social.ShowAchievementsUI: no sign-in service to show"); }

    public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI: no sign-in service to show"); }
  }
}
