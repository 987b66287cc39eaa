// Engine stand-in: UnityEngine.SocialPlatforms: the shapes of a sign-in service's users, achievements, scores and leaderboards.
using System;

namespace UnityEngine.SocialPlatforms
{
  public enum UserScope
  {
    Global = 0,
    FriendsOnly = 1
  }

  public enum TimeScope
  {
    Today = 0,
    Week = 1,
    AllTime = 2
  }

  public struct Range
  {
    public int from;
    public int count;

    public Range(int fromValue, int valueCount)
    {
      from = fromValue;
      count = valueCount;
    }
  }

  /// <summary>
  /// Unity's version also has isFriend, state and image, and its IScore has date and
  /// formattedValue; none of these exist here.
  /// </summary>
  public interface IUserProfile
  {
    string userName { get; }
    string id { get; }
  }

  public interface ILocalUser : IUserProfile
  {
    bool authenticated { get; }
    IUserProfile[] friends { get; }
    void Authenticate(Action<bool> callback);
    void LoadFriends(Action<bool> callback);
  }

  public interface IAchievement
  {
    string id { get; set; }
    double percentCompleted { get; set; }
    bool completed { get; }
    void ReportProgress(Action<bool> callback);
  }

  public interface IAchievementDescription
  {
    string id { get; set; }
    string title { get; }
  }

  public interface IScore
  {
    string leaderboardID { get; set; }
    long value { get; set; }
    string userID { get; }
    int rank { get; }
    void ReportScore(Action<bool> callback);
  }

  public interface ILeaderboard
  {
    string id { get; set; }
    UserScope userScope { get; set; }
    Range range { get; set; }
    TimeScope timeScope { get; set; }
    bool loading { get; }
    IScore[] scores { get; }
    void LoadScores(Action<bool> callback);
  }
}
