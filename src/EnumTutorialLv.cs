/// <summary>
/// The steps of the telescope's tutorial, in order, and MAX, the space HUD of the game proper: move
/// the view, put it back, scan a star, scan again after a dead one, the first planets found.
/// </summary>
public enum EnumTutorialLv
{
	MOVE,
	REPOSITION,
	SCAN,
	SCAN_AGAIN,
	SCAN_SUCCESS,
	MAX,
}
