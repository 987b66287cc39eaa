using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One planet slot of the scan screen: a planet picture and its score in percent, which spins
/// through random values while the scan counts and then shows the real one.
/// </summary>
public class ExoBase : MonoBehaviour
{
	public Image planetImg;
	public Text percentText;

	/// <summary>
	/// The planet's score, 0 to 1.
	/// </summary>
	[HideInInspector]
	public float percentValue;

	private bool isRandom;

	private void OnEnable()
	{
		isRandom = false;
		percentText.text = ConstValue.PLANET_PERCENT_ZERO;
	}

	private void Update()
	{
		if (isRandom)
		{
			percentText.text = FormatPercent(Random.Range(0f, 1f));
		}
	}

	public void EnableRandomPercent(bool enable)
	{
		isRandom = enable;
	}

	public void ShowRealPercent()
	{
		percentText.text = FormatPercent(percentValue);
	}

	public void SetColor(Color color)
	{
		planetImg.color = color;
		percentText.color = color;
	}

	/// <summary>
	/// 0.82 shows as "82%".
	/// </summary>
	private static string FormatPercent(float value)
	{
		return string.Format("{0}%", Mathf.RoundToInt(value * 100));
	}
}
