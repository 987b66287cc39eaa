using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace SolvoVik.Utilities.Communication
{
    /// <summary>
    /// The platform's sign-in service through UnityEngine.Social. Reports go out only while the
    /// local user is signed in; loads and screens are the service's own.
    /// </summary>
    public class GameCenter
    {
        public GameCenter() {}

        public ILocalUser localUser
        {
            get
            {
                return Social.localUser;
            }
        }

        /// <summary>
        /// Signs the local user in at start; the result is only logged.
        /// </summary>
        public void Initialize()
        {
            Authenticate(null);
        }

        /// <summary>
        /// Signs the local user in, or answers true at once when already signed in.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            if (Social.localUser.authenticated)
            {
                if (null != callback)
                {
                    callback(true);
                }
                return;
            }

            Social.localUser.Authenticate((result) =>
            {
                Debug.Log("GameCenter Authenticate: " + result);
                if (null != callback)
                {
                    callback(result);
                }
            });
        }

        /// <summary>
        /// The completion banner is Game Center's (iOS) own; the Social service of this build
        /// shows none, so the setting is only logged.
        /// </summary>
        public void ShowDefaultAchievementCompletionBanner(bool value)
        {
            Debug.Log("GameCenter ShowDefaultAchievementCompletionBanner: " + value);
        }

        public void ShowLeaderboardUI()
        {
            Social.ShowLeaderboardUI();
        }

        public void ShowAchievementUI()
        {
            Social.ShowAchievementsUI();
        }

        /// <summary>
        /// Hands the progress (0 to 100) to the service and returns true while signed in; the
        /// callback tells whether the service accepted it. Returns false, sending nothing, while
        /// nobody is signed in.
        /// </summary>
        public bool ReportAchievementProgress(string id, float progressCompleted, Action<bool> callback)
        {
            if (!Social.localUser.authenticated)
            {
                return false;
            }
            Social.ReportProgress(id, progressCompleted, (result) =>
            {
                if (null != callback)
                {
                    callback(result);
                }
            });
            return true;
        }

        /// <summary>
        /// Same rule as ReportAchievementProgress: false, sending nothing, while nobody is signed in.
        /// </summary>
        public bool ReportScore(string id, int score)
        {
            if (!Social.localUser.authenticated)
            {
                return false;
            }
            Social.ReportScore(score, id, (result) =>
            {
                Debug.Log(string.Format("GameCenter ReportScore [{0}] {1}", id, result));
            });
            return true;
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            Social.LoadAchievements(callback);
        }

        public void LoadScores(string leadboardId, Action<IScore[]> callback)
        {
            Social.LoadScores(leadboardId, callback);
        }

        public void LoadAchievementsDesc(Action<IAchievementDescription[]> callback)
        {
            Social.LoadAchievementDescriptions(callback);
        }

        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            Social.LoadUsers(userIDs, callback);
        }

        /// <summary>
        /// The callback gets whether the friends loaded and the local user's friends.
        /// </summary>
        public void LoadFriends(Action<bool, IUserProfile[]> callback)
        {
            Social.localUser.LoadFriends((result) =>
            {
                if (null != callback)
                {
                    callback(result, Social.localUser.friends);
                }
            });
        }

        /// <summary>
        /// Makes the leaderboard, starts loading its scores (callback: loaded or not) and returns
        /// it, so the caller reads its scores when the callback comes.
        /// </summary>
        public ILeaderboard LoadLeaderboard(string leaderboardId, UnityEngine.SocialPlatforms.Range range, Action<bool> callback, UserScope userScope, TimeScope timeScope)
        {
            ILeaderboard leaderboard = Social.CreateLeaderboard();
            leaderboard.id = leaderboardId;
            leaderboard.range = range;
            leaderboard.userScope = userScope;
            leaderboard.timeScope = timeScope;
            leaderboard.LoadScores(callback);
            return leaderboard;
        }
    }
}
