/// <summary>
/// When a space layer shows against the story: always, only in the final mission, only outside it,
/// during the scan tutorial, or during the first star's hint.
/// </summary>
public enum EnumSpaceLayerMissionState
{
	ALWAYS,
	FINAL_ON,
	FINAL_OFF,
	TUTORIAL,
	FIRST_STAR_TUTORIAL,
}
