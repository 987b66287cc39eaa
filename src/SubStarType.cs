/// <summary>
/// A scan's result as the achievements count it: good planets, a dead star, planets none of them
/// good, a star of Lisa's, a planet of the solar system.
/// </summary>
public enum SubStarType
{
	GOOD,
	BAD,
	NORMAL,
	LISA_STAR,
	SOLAR_PLANET,
}
