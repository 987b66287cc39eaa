/// <summary>
/// The room tiles' animations, each an Animator trigger of the tile's name: the room lit as its
/// voltage state is.
/// </summary>
public enum EnumRoomAni {
	STABLE,
	ALERT,
}
