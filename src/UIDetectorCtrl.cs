using UnityEngine;

/// <summary>
/// The space HUD's detector: hidden until the story turns it on, then idle, or signalling the hint's
/// target in range or close by. targetRectTransform is the mark the detector puts over a star.
/// </summary>
public class UIDetectorCtrl : MonoBehaviour
{
	public RectTransform targetRectTransform;
	public GameObject idleObj;
	public GameObject normalObj;
	public GameObject closeObj;

	public void ShowDetector(EnumHUDDetector state)
	{
		idleObj.SetActive(state == EnumHUDDetector.IDLE);
		normalObj.SetActive(state == EnumHUDDetector.NORMAL);
		closeObj.SetActive(state == EnumHUDDetector.CLOSE);
		targetRectTransform.gameObject.SetActive(state == EnumHUDDetector.NORMAL || state == EnumHUDDetector.CLOSE);
	}
}
