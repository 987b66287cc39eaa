/// <summary>
/// What a star of the stars sheet is, which decides its scan and how it is kept once scanned:
/// planets (Exoplanet), an unknown signal, a dead star with or without planets, a found star of the
/// solar system or of Lisa's, or a background star that never locks.
/// </summary>
public enum EnumStarType
{
	Exoplanet,
	Unknown,
	Dead,
	DeadWithPlanet,
	FoundSolar,
	FoundLisa,
	Background,
}
