/// <summary>
/// Whether a mission belongs to the main story or is a side (sub) mission.
/// </summary>
public enum EnumStarGroup
{
	Main,
	Sub,
}
