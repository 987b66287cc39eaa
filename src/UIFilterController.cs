using System;
using UnityEngine;
using SolvoVik.Utilities;

/// <summary>
/// The space HUD's filter switch: a click flips it and reports the new state; ShowToggle shows a state
/// without reporting it.
/// </summary>
public class UIFilterController : MonoBehaviour
{
	public GameObject toggleBtn;
	public GameObject onObj;
	public GameObject offObj;
	public GameObject tutorialObj;

	private bool isOn;
	private Action<bool> onToggle;

	public void Init(Action<bool> toggleCallback)
	{
		onToggle = toggleCallback;
		EventTriggerListener.Get(toggleBtn).onClick = (obj) => OnToggleClick();
	}

	public void OnToggleClick()
	{
		ShowToggle(!isOn);
		if (onToggle != null)
		{
			onToggle(isOn);
		}
	}

	public void ShowToggle(bool setOn)
	{
		isOn = setOn;
		onObj.SetActive(isOn);
		offObj.SetActive(!isOn);
	}

	public void ShowTutorial(bool isShow)
	{
		tutorialObj.SetActive(isShow);
	}
}
