using System.Collections.Generic;
using SolvoVik.Utilities.GoogleData;

/// <summary>
/// The story sheet: the dialogs of the game, each a run of rows sharing a story id.
/// </summary>
public class StoryReportDataView : GoogleDataBase<StoryReportData>
{
	/// <summary>
	/// The story's rows in sheet order; an empty list when the sheet has no such story.
	/// </summary>
	public List<StoryReportData> GetDatas(string storyId)
	{
		return datas.FindAll(t => t.storyId == storyId);
	}
}
