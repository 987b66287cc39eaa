using System;

/// <summary>
/// One star of the stars sheet.
/// </summary>
public class StarGoogleData
{
	public string starId = string.Empty;
	/// <summary>
	/// Localization keys of the names shown for a found star of the solar system or of Lisa.
	/// </summary>
	public string starName = string.Empty;
	public string systemName = string.Empty;
	public EnumStarType starType;

	/// <summary>
	/// How many stars the detector marks for this target, the target included (0: no detector);
	/// each other star near it is picked with the chance detectPercent (0 to 1).
	/// </summary>
	public int detect;
	public float detectPercent;

	/// <summary>
	/// The scan: planetTotal planets, planetGood of them good; planetNumber is the 1-based place
	/// of the scored planet (0: none), whose score is planetScore (0 to 1).
	/// </summary>
	public int planetTotal;
	public int planetGood;
	public int planetNumber;
	public float planetScore;

	/// <summary>
	/// The mission that leads to this star (empty: none), and its row, linked when the sheets load.
	/// </summary>
	public string missionId = string.Empty;
	[NonSerialized]
	public MissionData missionData;
}
