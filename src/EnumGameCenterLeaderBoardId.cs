/// <summary>
/// The leaderboards the game reports scores to.
/// </summary>
public enum EnumGameCenterLeaderBoardId
{
    Leaderboard_Collection,
    Leaderboard_TotalScan
}
