/// <summary>
/// What a space layer holds; only STARS layers give the detector stars to confuse the target with.
/// </summary>
public enum EnumSpaceLayerStarsType
{
	STARS,
	BACKGROUND,
}
