/// <summary>
/// The hero's outfits; a fashion product that the player has on is named like its skin.
/// </summary>
public enum EnumAvatarSkin {
	SKIN_1P,
	SKIN_2P,
	SKIN_3P,
	SKIN_4P,
	SKIN_5P,
	SKIN_6P,
}
