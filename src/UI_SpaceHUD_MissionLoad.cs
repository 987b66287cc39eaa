using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The target panel's loading line: the title of the mission whose target the panel loads.
/// </summary>
public class UI_SpaceHUD_MissionLoad : MonoBehaviour
{
	public Text missionLoadText;

	public string missionString
	{
		get { return missionLoadText.text; }
		set { missionLoadText.text = value; }
	}
}
