using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// The game's art by name, from its folders under Resources: the avatars, the story items, the
/// shop items, the stars of space and the slide cutscenes.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
	const string avatarFolder = "Avatars/";
	const string itemFolder = "Items/";
	const string iapItemFolder = "IAPItems/";
	const string spaceStarFolder = "SpaceStars/";
	const string cutsceneFolder = "Cutscenes/";

	public Sprite GetAvatarImg(string avatarName)
	{
		return Resources.Load<Sprite>(avatarFolder + avatarName);
	}

	public Sprite GetItemImg(string itemName)
	{
		return Resources.Load<Sprite>(itemFolder + itemName);
	}

	public Sprite GetIAPItemImg(string itemName)
	{
		return Resources.Load<Sprite>(iapItemFolder + itemName);
	}

	/// <summary>
	/// The star's prefab, by star id; StarBase copies its picture.
	/// </summary>
	public GameObject GetSpaceStar(string starId)
	{
		return Resources.Load<GameObject>(spaceStarFolder + starId);
	}

	/// <summary>
	/// The cutscene's prefab, by name (e.g. "Slide_Demo"); the caller instantiates it.
	/// </summary>
	public GameObject GetCutscene(string cutsceneName)
	{
		return Resources.Load<GameObject>(cutsceneFolder + cutsceneName);
	}
}
