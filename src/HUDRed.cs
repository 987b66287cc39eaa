using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The space HUD turning red hot: its frame takes the alert colour for good.
/// </summary>
public class HUDRed : MonoBehaviour
{
	public Image frameImg;

	public void SetHot()
	{
		frameImg.color = TSRootBehaviour<GameDataController>.Instance.alertColor;
	}
}
