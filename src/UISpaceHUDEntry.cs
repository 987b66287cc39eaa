using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// The space HUD's entry: the HUD fades in, with the filter switch once the filter is unlocked, and
/// the callback runs when it has.
/// </summary>
public class UISpaceHUDEntry : MonoBehaviour
{
	public CanvasGroup canvasGroup;
	public GameObject filterObj;
	public float entryTime = 0.5f;

	public void HUDEntry(bool showFilter, Action callback)
	{
		filterObj.SetActive(showFilter);
		canvasGroup.alpha = 0f;
		canvasGroup.DOFade(1f, entryTime).OnComplete(() => {
			if (callback != null)
			{
				callback();
			}
		});
	}
}
