/*
 * Holds one leaderboard's id, score, loading and update flags, status, and Steamworks leaderboard
 * handle.
 */
using UnityEngine;

namespace Opus.Socializations
{
    public class LeaderboardEntry
    {
        public string Id = string.Empty;
        public bool Updated;
        public int Score;

        public bool Loading;
        public LeaderboardStatus Status;

        public Steamworks.SteamLeaderboard_t Entry;
    }
}
