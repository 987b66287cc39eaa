/*
 * Adapts a lazily created GameCenter wrapper object to the ISocialHelper interface. Every member
 * forwards its arguments and callbacks to one shared instance and returns that instance's result
 * unchanged. Initialize turns on the default achievement completion banner, then initializes the
 * wrapper. The two UI methods request authentication first and open the leaderboard or achievement
 * screen only when the authentication callback reports true.
 */
namespace Opus.Socializations
{
    /// <summary>
    /// 繼承 ISocialHelper 實作 Native Bridge 的介面
    /// </summary>
    public class GameCenterManager : ISocialHelper
    {
        /// <summary>
        /// Backing field for gamecenter; it stays null until the property is first read.
        /// </summary>
        private SolvoVik.Utilities.Communication.GameCenter _GameCenter;

        public GameCenterManager() {}

        public SolvoVik.Utilities.Communication.GameCenter gamecenter {
            get
            {
                // Created on first access and reused afterwards, so every member talks to the same
                // wrapper instance.
                if (_GameCenter == null)
                {
                    _GameCenter = new SolvoVik.Utilities.Communication.GameCenter();
                }
                return _GameCenter;
            }
        }

        public UnityEngine.SocialPlatforms.ILocalUser localUser {
            get
            {
                return gamecenter.localUser;
            }
        }
            
        /// <summary>
        /// 初始化 GameCenter
        /// </summary>
        public void Initialize(object payload)
        {
            gamecenter.ShowDefaultAchievementCompletionBanner(true);
            gamecenter.Initialize();
        }

        /// <summary>
        /// 超出自動認證機制
        /// </summary>
        public void ShowLeaderboard()
        {
            // Authenticate is called on each request, and the leaderboard UI opens only inside its
            // callback when result is true; on false nothing is shown and the caller is not told.
            gamecenter.Authenticate((result) =>
            {
                if (result)
                    gamecenter.ShowLeaderboardUI();
            });	
        }

        /// <summary>
        /// 超出自動認證機制
        /// </summary>
        public void ShowAchievement()
        {
            // Same pattern as ShowLeaderboard: the achievement UI opens only after a true
            // authentication result.
            gamecenter.Authenticate((result) => 
            {
                if (result)
                    gamecenter.ShowAchievementUI();
            });	
        }

        public bool ReportAchievementProgress(string id, float progressCompleted, System.Action<bool> callback)
        {	
            // The wrapper's bool is returned directly; callback is handed through untouched for
            // the asynchronous outcome.
            return gamecenter.ReportAchievementProgress(id, progressCompleted, callback);
        }

        public bool ReportScore(string id, int score)
        {
            return gamecenter.ReportScore(id, score);
        }

        public void LoadAchievements(System.Action<UnityEngine.SocialPlatforms.IAchievement[]> callback)
        {	
            gamecenter.LoadAchievements(callback);
        }

        public void LoadScores(string leadboardId, System.Action<UnityEngine.SocialPlatforms.IScore[]> callback)
        {
            gamecenter.LoadScores(leadboardId, callback);
        }

        public void LoadAchievementsDesc(System.Action<UnityEngine.SocialPlatforms.IAchievementDescription[]> callback)
        {
            gamecenter.LoadAchievementsDesc(callback);
        }

        public void LoadUsers(string[] userIDs, System.Action<UnityEngine.SocialPlatforms.IUserProfile[]> callback)
        {
            gamecenter.LoadUsers(userIDs, callback);
        }

        public void LoadFriends(System.Action<bool, UnityEngine.SocialPlatforms.IUserProfile[]> callback)
        {
            gamecenter.LoadFriends(callback);	
        }

        /// <summary>
        /// If the scope arguments are left out, the leaderboard is global and all-time; the
        /// ILeaderboard the wrapper returns is passed back as is.
        /// </summary>
        public UnityEngine.SocialPlatforms.ILeaderboard LoadLeaderboard(
            string leaderboardId,
            UnityEngine.SocialPlatforms.Range range,
            System.Action<bool> callback,
            UnityEngine.SocialPlatforms.UserScope userScope = UnityEngine.SocialPlatforms.UserScope.Global,
            UnityEngine.SocialPlatforms.TimeScope timeScope = UnityEngine.SocialPlatforms.TimeScope.AllTime)
        {	
            return gamecenter.LoadLeaderboard(
                leaderboardId,
                range,
                callback,
                userScope,
                timeScope
            );
        }
    }
}
