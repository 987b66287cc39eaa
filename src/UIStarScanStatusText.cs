using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scan screen's status line: "scanning" from the start of a scan, then the result that the
/// scan screen's animator has reached (no life, planets, an unknown signal).
/// </summary>
public class UIStarScanStatusText : MonoBehaviour
{
	public Text statusText;
	public Animator scanAnimator;

	private string shownKey;

	public void ResetText()
	{
		Show("UIStarScan_Scanning");
	}

	private void Update()
	{
		AnimatorStateInfo info = scanAnimator.GetCurrentAnimatorStateInfo(0);
		if (info.IsName("ScanBad"))
		{
			Show("UIStarScan_Bad");
		}
		else if (info.IsName("ScanOther"))
		{
			Show("UIStarScan_Unknown");
		}
		else if (info.IsName("WaitNumEffect"))
		{
			Show("UIStarScan_Planets");
		}
	}

	private void Show(string locKey)
	{
		if (locKey != shownKey)
		{
			shownKey = locKey;
			statusText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(locKey);
		}
	}
}
