/// <summary>
/// How a story row shows: a dialog line, a dialog line with an item picture, or a note.
/// </summary>
public enum EnumStoryReportType
{
	DIALOGUE,
	ITEM,
	NOTE,
}
