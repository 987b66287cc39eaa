using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The space HUD's detector: hidden until the story turns it on, then idle, or signalling the hint's
/// target in range or close by. targetRectTransform is the mark the detector puts over the target;
/// copies of it under it mark the target's confusing stars, and show and hide with it.
/// </summary>
public class UIDetectorCtrl : MonoBehaviour
{
	public RectTransform targetRectTransform;
	public GameObject idleObj;
	public GameObject normalObj;
	public GameObject closeObj;

	private List<RectTransform> marks = new List<RectTransform>();

	void OnEnable()
	{
		// The HUD wakes in the menu's scene, before the scene "Game" holds the GameController.
		if (GameController.Instance != null)
		{
			GameController.Instance.onSetDetectorConfusStarsPos += SetMarks;
		}
	}

	void OnDisable()
	{
		if (GameController.Instance != null)
		{
			GameController.Instance.onSetDetectorConfusStarsPos -= SetMarks;
		}
	}

	public void ShowDetector(EnumHUDDetector state)
	{
		idleObj.SetActive(state == EnumHUDDetector.IDLE);
		normalObj.SetActive(state == EnumHUDDetector.NORMAL);
		closeObj.SetActive(state == EnumHUDDetector.CLOSE);
		targetRectTransform.gameObject.SetActive(state == EnumHUDDetector.NORMAL || state == EnumHUDDetector.CLOSE);
	}

	/// <summary>
	/// One mark over each star (the target first), where its tile holds it now: targetRectTransform
	/// over the target, its copies over the others, so each is as high as the height the space
	/// measured from it. Copies left over hide.
	/// </summary>
	private void SetMarks(List<StarBaseData> stars, float height)
	{
		SpaceController space = GameController.Instance.spaceCtrl;
		targetRectTransform.position = space.GetSpaceTileBase(stars[0]).GetStarBaseDataNowWorldPos(stars[0]);
		for (int i = 1; i < stars.Count || i <= marks.Count; i++)
		{
			if (i > marks.Count)
			{
				// The first copy holds none of the others, so later copies are made from it.
				marks.Add(Instantiate(i == 1 ? targetRectTransform : marks[0], targetRectTransform));
			}
			marks[i - 1].gameObject.SetActive(i < stars.Count);
			if (i < stars.Count)
			{
				marks[i - 1].position = space.GetSpaceTileBase(stars[i]).GetStarBaseDataNowWorldPos(stars[i]);
			}
		}
	}
}
