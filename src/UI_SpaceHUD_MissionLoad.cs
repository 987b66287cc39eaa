using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The target panel's loading line: the title of the mission whose target the panel loads.
/// </summary>
public class UI_SpaceHUD_MissionLoad : MonoBehaviour
{
	public Text missionText;

	public string missionString
	{
		get { return missionText.text; }
		set { missionText.text = value; }
	}
}
