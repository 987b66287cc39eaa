using SolvoVik.Utilities;
using SolvoVik.Utilities.GoogleData;
using UnityEngine;

/// <summary>
/// Gives the game its data sheets. They are read once, when the linker is first asked for, and
/// stay for the whole run.
/// </summary>
public class GoogleDataLinker : Singleton<GoogleDataLinker>
{
	public IAPDataView IAPDataView;
	public StarGoogleDataView starGoogleDataView;
	public StoryReportDataView storyReportDataView;
	public MissionDataView missionDataView;
	/// <summary>
	/// The texts: one table a language.
	/// </summary>
	public StringDataBaseView stringDataBaseView;
	/// <summary>
	/// One table of word pairs that every Simplified Chinese text goes through.
	/// </summary>
	public StringDataBaseView translateCHSView;

	void Awake()
	{
		IAPDataView = GoogleDataManager.LoadSheet<IAPDataView>("IAPData");
		missionDataView = GoogleDataManager.LoadSheet<MissionDataView>("MissionData");
		starGoogleDataView = GoogleDataManager.LoadSheet<StarGoogleDataView>("StarData");
		// Stars point at their missions by id, so the missions are read first.
		starGoogleDataView.LinkMissionData(missionDataView);
		storyReportDataView = GoogleDataManager.LoadSheet<StoryReportDataView>("StoryReportData");

		stringDataBaseView = ScriptableObject.CreateInstance<StringDataBaseView>();
		stringDataBaseView.LoadColumns(GoogleDataManager.ReadSheet("StringDataBase"));
		translateCHSView = GoogleDataManager.LoadSheet<StringDataBaseView>("TranslateCHS");
	}
}
