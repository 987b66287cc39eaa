/// <summary>
/// When a space layer shows against the telescope's filter: always, only with the filter on, or only
/// with it off.
/// </summary>
public enum EnumSpaceLayerFilter
{
	ALWAYS,
	FILTER_ON,
	FILTER_OFF,
}
