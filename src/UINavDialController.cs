using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

/// <summary>
/// The space HUD's nav dial: the coordinates and the section of the view, turning with a click as
/// the view crosses into another cell, and a needle that points at the guided hint's target while
/// the hint shows its direction.
/// </summary>
public class UINavDialController : MonoBehaviour
{
	public Text areaXText;
	public Text areaYText;
	public Text areaText;
	public GameObject needleObj;
	public Transform needle;
	public Text targetDegreeText;

	private int nowAreaX;
	private int nowAreaY;

	/// <summary>
	/// Takes the view's coordinates, as SpaceController reports them when the view moves.
	/// </summary>
	public void OnCoordinateUpdate(CoordinateInfo info)
	{
		if (info.areaX != nowAreaX || info.areaY != nowAreaY)
		{
			nowAreaX = info.areaX;
			nowAreaY = info.areaY;
			TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.NavDial_Rotate);
		}
		areaXText.text = string.Format("{0:00}", info.areaX);
		areaYText.text = string.Format("{0:00}", info.areaY);
		areaText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(
			string.IsNullOrEmpty(info.areaLocKey) ? ConstValue.LOCKEY_NOSECTION : info.areaLocKey);
	}

	/// <summary>
	/// Shows or hides the needle; direction is the target's offset from the view. The needle locks
	/// on with a sound when it appears.
	/// </summary>
	public void ShowDirection(bool isShow, Vector2 direction)
	{
		if (isShow && !needleObj.activeSelf)
		{
			TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(
				Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT)
				? AudioSpaceHUD.AudioCallType.NavDial_LockBlockout : AudioSpaceHUD.AudioCallType.NavDial_Lock);
		}
		needleObj.SetActive(isShow);
		if (isShow)
		{
			// Clockwise from up, as a compass reads: a target to the right is 90°.
			float degree = Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg;
			if (degree < 0)
			{
				degree += 360;
			}
			needle.localEulerAngles = new Vector3(0f, 0f, -degree);
			targetDegreeText.text = string.Format("{0}°", Mathf.RoundToInt(degree) % 360);
		}
	}
}
