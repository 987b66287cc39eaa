/// <summary>
/// The room's cutscenes; each value is its index in RoomCutsceneCtrl's cutscene list.
/// </summary>
public enum EnumRoomCutscene {
	HEROINE_SHOW,
}
