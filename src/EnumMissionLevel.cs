/// <summary>
/// The zones of the main story, one a mission level: the first part of a main mission's id ("M1" of
/// "M1_2_1").
/// </summary>
public enum EnumMissionLevel
{
	M1,
	M2,
	M3,
	M4,
	M5,
}
