using System;

/// <summary>
/// A mission the player holds: the star it points at, the mission's id and its group.
/// </summary>
[Serializable]
public class MissionInfo {
  public string starId;
  public string missionId;
  public string missionGroup;
}
