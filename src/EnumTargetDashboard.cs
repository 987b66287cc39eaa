/// <summary>
/// The parts of the space HUD's target panel.
/// </summary>
public enum EnumTargetDashboard
{
	COORDINATES,
	SECTION,
	ZONE,
	FILTER,
}
