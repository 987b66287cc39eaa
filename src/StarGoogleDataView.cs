using SolvoVik.Utilities.GoogleData;

/// <summary>
/// The stars sheet: one row a star of space, by the star's id.
/// </summary>
public class StarGoogleDataView : GoogleDataBase<StarGoogleData>
{
	/// <summary>
	/// The star's row, or null when the sheet has no such star.
	/// </summary>
	public StarGoogleData GetData(string starId)
	{
		return datas.Find(t => t.starId == starId);
	}

	/// <summary>
	/// Gives each star the row of its mission; a star without a mission keeps null.
	/// </summary>
	public void LinkMissionData(MissionDataView missionDataView)
	{
		for (int i = 0; i < datas.Count; i++)
		{
			datas[i].missionData = missionDataView.GetMissionData(datas[i].missionId);
		}
	}
}
