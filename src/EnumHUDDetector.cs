/// <summary>
/// What the space HUD's detector shows: nothing (not unlocked), idle (no target), the target in
/// range, or the target close to the centre.
/// </summary>
public enum EnumHUDDetector
{
	NOTHING,
	IDLE,
	NORMAL,
	CLOSE,
}
