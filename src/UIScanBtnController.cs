using System;
using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities;

/// <summary>
/// The space HUD's scan button (one for touch screens, one for PC). canScan is false while a scan
/// runs or the button is hidden, so the Scan input is ignored until it ends or the button shows.
/// </summary>
public class UIScanBtnController : TSBaseBehaviour
{
	private bool isFree = true;

	public bool canScan
	{
		get { return isFree && cacheGameObj.activeInHierarchy; }
		set { isFree = value; }
	}

	public void Init(Action clickCallback)
	{
		EventTriggerListener.Get(cacheGameObj).onClick = (obj) => clickCallback();
	}

	/// <summary>
	/// The button springs back from a press.
	/// </summary>
	public void EffectScanDown()
	{
		cacheTrans.DOScale(Vector3.one * 0.9f, 0.1f).From();
	}
}
