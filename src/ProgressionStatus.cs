/// <summary>
/// A story's progression status. AnalyticManager casts it by value to GameAnalytics'
/// GAProgressionStatus, so the numbers are that enum's (Start 1, Complete 2).
/// </summary>
public enum ProgressionStatus
{
    Start = 1,
    Complete = 2
}
