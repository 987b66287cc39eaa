using SolvoVik.Utilities.GoogleData;

/// <summary>
/// The missions sheet, by mission id.
/// </summary>
public class MissionDataView : GoogleDataBase<MissionData>
{
	/// <summary>
	/// The mission's row, or null when the sheet has no such mission.
	/// </summary>
	public MissionData GetMissionData(string missionId)
	{
		return datas.Find(t => t.missionId == missionId);
	}
}
