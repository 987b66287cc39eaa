/// <summary>
/// One mission: its id ("M5_2_1"), its group ("M5_2"), whether it is a main or a sub mission,
/// the title the mission HUD types out, and which target coordinates it gives away ("??": not
/// given). Its header and description are the keys "MissionHeader_" and "MissionDescription_" +
/// the id.
/// </summary>
public class MissionData
{
	public string missionId = string.Empty;
	public string missionGroup = string.Empty;
	public EnumStarGroup group;
	public string missionTitle = string.Empty;
	public string missionCoordinateX = string.Empty;
	public string missionCoordinateY = string.Empty;
}
