/*
 * Names the four states a leaderboard can report.
 */
namespace Opus.Socializations
{
    public enum LeaderboardStatus
    {
        Uninitialize = 0,
        Initializing = 1,
        Initialized = 2,
        Updating = 3,
    }
}
