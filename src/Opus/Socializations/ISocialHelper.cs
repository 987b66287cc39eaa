using System;
using UnityEngine.SocialPlatforms;

namespace Opus.Socializations
{
    /// <summary>
    /// A platform's social service as SocialController uses it: sign-in, achievements and
    /// leaderboards. GameCenterManager implements it.
    /// </summary>
    public interface ISocialHelper
    {
        ILocalUser localUser { get; }

        void Initialize(object payload);

        void ShowLeaderboard();

        void ShowAchievement();

        /// <summary>
        /// True when the report was handed to the platform; false leaves it to be sent again.
        /// </summary>
        bool ReportAchievementProgress(string id, float progressCompleted, Action<bool> callback);

        bool ReportScore(string id, int score);

        void LoadAchievements(Action<IAchievement[]> callback);

        void LoadScores(string leadboardId, Action<IScore[]> callback);

        void LoadAchievementsDesc(Action<IAchievementDescription[]> callback);

        void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);

        void LoadFriends(Action<bool, IUserProfile[]> callback);

        ILeaderboard LoadLeaderboard(string leaderboardId, UnityEngine.SocialPlatforms.Range range, Action<bool> callback, UserScope userScope, TimeScope timeScope);
    }
}
