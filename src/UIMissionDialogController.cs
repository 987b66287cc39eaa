using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

/// <summary>
/// The mission list of the space HUD: the missions the player holds, each with its header, the
/// target coordinates it gives away, whether its star is found, and its description. During the
/// mission tutorial the list walks through its steps before it can close.
/// </summary>
public class UIMissionDialogController : TSBaseBehaviour
{
	public GameObject closeBtn;
	public Text missionText;
	public GameObject tutorialObj;
	public GameObject tutorialNextBtn;

	private Action closeCallback;
	private Action[] tutorialSteps;
	private int tutorialStep;

	private void Awake()
	{
		EventTriggerListener.Get(closeBtn).onClick = OnCloseClick;
		EventTriggerListener.Get(tutorialNextBtn).onClick = OnTutorialNextClick;
	}

	/// <summary>
	/// Opens the list; callback runs when it closes. With the tutorial set up, its first step runs
	/// as the list opens.
	/// </summary>
	public void Show(Action callback)
	{
		closeCallback = callback;
		cacheGameObj.SetActive(true);
		missionText.text = GetMissionListText();
		tutorialObj.SetActive(null != tutorialSteps);
		if (null != tutorialSteps)
		{
			tutorialStep = 0;
			RunTutorialStep();
		}
	}

	/// <summary>
	/// Sets up the tutorial for the next opening: the first step runs as the list opens, each press
	/// of the tutorial's next button runs the next one; the last ends the tutorial.
	/// </summary>
	public void MissionTutorialInit(Action openStep, Action listStep, Action headerStep, Action coordinateStep, Action descriptionStep, Action endStep)
	{
		tutorialSteps = new Action[] { openStep, listStep, headerStep, coordinateStep, descriptionStep, endStep };
	}

	public void MissionTutorialEnd()
	{
		tutorialSteps = null;
		tutorialObj.SetActive(false);
	}

	private void RunTutorialStep()
	{
		Action step = tutorialSteps[tutorialStep];
		tutorialStep++;
		if (null != step)
		{
			step();
		}
	}

	private void OnTutorialNextClick(GameObject obj)
	{
		if (null != tutorialSteps)
		{
			RunTutorialStep();
		}
	}

	/// <summary>
	/// The list stays open until the tutorial has ended.
	/// </summary>
	private void OnCloseClick(GameObject obj)
	{
		if (null != tutorialSteps)
		{
			return;
		}
		Singleton<AnalyticManager>.Instance.SendSpaceMissionClose();
		cacheGameObj.SetActive(false);
		if (null != closeCallback)
		{
			Action callback = closeCallback;
			closeCallback = null;
			callback();
		}
	}

	private string GetMissionListText()
	{
		List<MissionInfo> missionInfos = Singleton<SaveInfoManager>.Instance.playerInfo.missionInfos;
		if (missionInfos.Count == 0)
		{
			return "UIMission_Empty".ToLocalText();
		}

		List<string> lines = new List<string>();
		foreach (MissionInfo missionInfo in missionInfos)
		{
			MissionData missionData = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(missionInfo.missionId);
			if (null == missionData)
			{
				continue;
			}
			bool isDone = GameController.CheckStarFound(missionInfo.starId);
			lines.Add(string.Format("{0}  X {1}  Y {2}{3}\n{4}",
				(ConstValue.LOCKEY_MISSIONHEADER + missionData.missionId).ToLocalText(),
				missionData.missionCoordinateX,
				missionData.missionCoordinateY,
				isDone ? "  " + "UIMission_Done".ToLocalText() : string.Empty,
				(ConstValue.LOCKEY_MISSIONDESCRIPTION + missionData.missionId).ToLocalText()));
		}
		return string.Join("\n", lines.ToArray());
	}
}
