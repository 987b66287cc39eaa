using System.Collections.Generic;

/// <summary>
/// The social record, saved by SocialController under SOCIALINFO: every achievement reached, with
/// whether the platform has accepted it (false ones are sent again by ResendAchievements), the
/// story ids of the props inspected, and the count of sub missions completed.
/// </summary>
public class SocailInfo
{
    public Dictionary<EnumGameCenterAchievemnetId, bool> achievements = new Dictionary<EnumGameCenterAchievemnetId, bool>();
    public List<string> propStoryIds = new List<string>();
    public int subMissionCompleteCnt = 0;

    /// <summary>
    /// Records the achievement as reached and not yet accepted. Returns true when it was new.
    /// </summary>
    public bool AddAchievement(EnumGameCenterAchievemnetId id)
    {
        if (achievements.ContainsKey(id))
        {
            return false;
        }
        achievements.Add(id, false);
        return true;
    }

    /// <summary>
    /// Sets whether the platform has accepted the achievement. Returns true when that changed the
    /// record.
    /// </summary>
    public bool UpdateAchievement(EnumGameCenterAchievemnetId id, bool accepted)
    {
        bool old;
        if (achievements.TryGetValue(id, out old) && old == accepted)
        {
            return false;
        }
        achievements[id] = accepted;
        return true;
    }
}
