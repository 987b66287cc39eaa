/// <summary>
/// One row of a story dialog: who speaks (dialoguer, shown through the key "Avatar_" + dialoguer),
/// the avatar image, the text's localization key, the item image of an ITEM row and the
/// animations the hero and heroine play, and the triggers the row sets off.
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
	/// <summary>
	/// What the row sets off when the story reaches it, before its text shows: "Kind@Sub" entries
	/// joined by '#', Kind a ConstValue STORYTRIGGER_ value and Sub its argument: GameProgress@ a
	/// SUBTRIGGER_ value or a flag's name (a step still to come is done, any other flag granted),
	/// RoomState@ a VoltageState, RoomBGMPlay@ / SpaceBGMPlay@ a BGM, Cutscene@ a slide cutscene,
	/// InGameCut@ an EnumRoomCutscene, GotoRoomTile@ / ResetHeroPos@ a room tile, MissionGroup@ a
	/// mission group; HeroineShow, BGMMute and FreeMode take none. A row that changes a progress
	/// flag is read only while the change is still to make: once made, the story skips the row.
	/// </summary>
	public string trigger = string.Empty;
}
