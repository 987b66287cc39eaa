/// <summary>
/// One row of a story dialog: who speaks (dialoguer, shown through the key "Avatar_" + dialoguer),
/// the avatar image, the text's localization key, the item image of an ITEM row and the
/// animations the hero and heroine play.
/// </summary>
public class StoryReportData
{
	public string storyId = string.Empty;
	public EnumStoryReportType type;
	public string avatar = string.Empty;
	public string dialoguer = string.Empty;
	public string locKey = string.Empty;
	public string item = string.Empty;
	public string heroAni = string.Empty;
	public string heroineAni = string.Empty;
}
