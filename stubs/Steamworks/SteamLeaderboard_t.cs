// Stand-in for Steamworks.NET's SteamLeaderboard_t: the leaderboard handle struct, only held in LeaderboardEntry.
namespace Steamworks
{
  public struct SteamLeaderboard_t
  {
  }
}
