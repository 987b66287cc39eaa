/// <summary>
/// Where a point of space lies: its coordinate cell (areaX, areaY, from 1), the section it lies in
/// (a localization key, empty outside every section) and its zone (a localization key).
/// </summary>
public class CoordinateInfo
{
	public int areaX;
	public int areaY;
	public string areaLocKey = string.Empty;
	public string subAreaLocKey = string.Empty;
}
