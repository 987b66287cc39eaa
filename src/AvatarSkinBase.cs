/*
 * Swaps the attached sprite among six Inspector-assigned skins, chosen by an avatar skin enum
 * value.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class AvatarSkinBase : MonoBehaviour {

	/// <summary>
	/// RequireComponent only guarantees that the component exists, so this field still has to be
	/// assigned or ChangeSkin logs an error.
	/// </summary>
	public UnityEngine.SpriteRenderer spriteRenderer;

	public Sprite skin_1p;
	public Sprite skin_2p;
	public Sprite skin_3p;
	public Sprite skin_4p;
	public Sprite skin_5p;
	public Sprite skin_6p;

	public void ChangeSkin(EnumAvatarSkin skin)
	{
		Sprite spr = null;

		switch(skin)
		{
			case EnumAvatarSkin.SKIN_1P:
			// Values that match no case fall back to the first skin.
			default:
				spr = skin_1p;
			break;
			case EnumAvatarSkin.SKIN_2P:
				spr = skin_2p;
				break;
			case EnumAvatarSkin.SKIN_3P:
				spr = skin_3p;
				break;
			case EnumAvatarSkin.SKIN_4P:
				spr = skin_4p;
				break;
			case EnumAvatarSkin.SKIN_5P:
				spr = skin_5p;
				break;
			case EnumAvatarSkin.SKIN_6P:
				spr = skin_6p;
				break;
		}

		// If either the sprite or the renderer is missing, the current sprite is left unchanged.
		if( null == spr || null == spriteRenderer )
		{
            Debug.LogError("AvatarSkinBase Sprite null: "+gameObject.name);
			return;
		}

		spriteRenderer.sprite = spr;
	}
}
