using System;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;

/// <summary>
/// The guided hints. While the player holds a mission whose star is not found yet, the hint follows
/// that star (hintV2Info.nowStarId) and grows the longer the player searches with the view free:
/// state 1 shows the target on the target panel, state 2 comes after lockState2 seconds, state 3
/// after lockState3 more. What a state shows besides (the nav dial's needle, the guide button that
/// takes the view to the star) is the mode's hintV2Setting for it. Finding the star ends the hint.
/// While the game is paused a local notification tells of the next state, which the hint reaches if
/// the player stays away that long.
/// </summary>
public class HintV2Manager : Singleton<HintV2Manager>
{
	private const string HintKey = "HINTV2INFO";

	private HintV2Info _HintV2Info;
	/// <summary>
	/// Loaded on first access; a new one (no hint) when nothing is saved.
	/// </summary>
	public HintV2Info hintV2Info
	{
		get
		{
			if (null == _HintV2Info)
			{
				_HintV2Info = SaveHelper.Instance.LoadFile<HintV2Info>(HintKey);
				if (null == _HintV2Info)
				{
					_HintV2Info = new HintV2Info();
				}
			}
			return _HintV2Info;
		}
	}

	/// <summary>
	/// The hint's star in space; null when no hint runs or the space is not loaded.
	/// </summary>
	public StarBaseData targetStarBaseData
	{
		get
		{
			if (!hintV2Info.isProcess || null == TSRootBehaviour<GameController>.Instance)
			{
				return null;
			}
			return TSRootBehaviour<GameController>.Instance.spaceCtrl.GetStarBaseData(hintV2Info.nowStarId);
		}
	}

	private float guideCooldown;

	/// <summary>
	/// No hint: a new game, or the hint's star left the story.
	/// </summary>
	public void InitHintV2Info()
	{
		_HintV2Info = new HintV2Info();
		SaveHintV2Info();
	}

	/// <summary>
	/// The difficulty changed: a running hint starts over from state 1 with the new mode's times.
	/// </summary>
	public void ResetHintV2ByOptionChange()
	{
		if (hintV2Info.isProcess)
		{
			SetState(1);
		}
	}

	/// <summary>
	/// Once the space HUD has entered: a hint starts for the first held mission whose star is not
	/// found, and the target panel, the detector and the guide show it.
	/// </summary>
	public void ShowHintV2UI()
	{
		if (!hintV2Info.isProcess)
		{
			StartNextHint();
		}
		UIHUDController hud = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl;
		EventTriggerListener.Get(hud.guideBtn).onClick = OnGuideClick;
		hud.ResetHUDTarget();
		TSRootBehaviour<GameController>.Instance.spaceCtrl.ResetDetector();
		OnUpdate();
	}

	/// <summary>
	/// A star was scanned; the hint ends when it was the hint's star.
	/// </summary>
	public void CheckFoundStar(string starId)
	{
		if (!hintV2Info.isProcess || hintV2Info.nowStarId != starId)
		{
			return;
		}
		if (hintV2Info.state == 2)
		{
			Singleton<AnalyticManager>.Instance.SendHintV2CompleteInState2(starId);
		}
		else if (hintV2Info.state == 3)
		{
			Singleton<AnalyticManager>.Instance.SendHintV2CompleteInState3(starId);
		}
		InitHintV2Info();
	}

	/// <summary>
	/// Each fixed step while the view can move: the search time counts toward the next state.
	/// </summary>
	public void OnFixedUpdate()
	{
		if (guideCooldown > 0)
		{
			guideCooldown -= Time.fixedDeltaTime;
		}
		if (!hintV2Info.isProcess || hintV2Info.state >= 3)
		{
			return;
		}
		hintV2Info.stateTime += Time.fixedDeltaTime;
		if (hintV2Info.stateTime >= hintV2Info.stateLimit)
		{
			NextState();
		}
	}

	/// <summary>
	/// Each frame: the needle and the guide button as the state's setting has them, while the
	/// target panel shows.
	/// </summary>
	public void OnUpdate()
	{
		UIHUDController hud = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl;
		StarBaseData target = hud.targetCtrl.gameObject.activeInHierarchy ? targetStarBaseData : null;
		HintV2Setting setting = null != target ? GetSetting() : null;
		hud.guideBtn.SetActive(null != setting && setting.showGuideBtn && guideCooldown <= 0);
		if (null != setting && setting.showDirection)
		{
			hud.navDialCtrl.ShowDirection(true, TSRootBehaviour<GameController>.Instance.spaceCtrl.coordiateCtrl.GetOffsetFromView(target.worldPos));
		}
		else
		{
			hud.navDialCtrl.ShowDirection(false, new Vector2());
		}
	}

	/// <summary>
	/// The guide takes the view the short way to the hint's star; the button then rests for the
	/// mode's cooldown.
	/// </summary>
	private void OnGuideClick(GameObject obj)
	{
		SpaceController spaceCtrl = TSRootBehaviour<GameController>.Instance.spaceCtrl;
		StarBaseData target = targetStarBaseData;
		if (null == target || !spaceCtrl.canMoveCamera)
		{
			return;
		}
		TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnGuideClick);
		if (hintV2Info.state == 2)
		{
			Singleton<AnalyticManager>.Instance.SendHintV2HudState2(target.starId);
		}
		else if (hintV2Info.state == 3)
		{
			Singleton<AnalyticManager>.Instance.SendHintV2HudState3(target.starId);
		}
		guideCooldown = TSRootBehaviour<GameDataController>.Instance.guideBtnCooldown;
		Vector3 viewPos = spaceCtrl.coordiateCtrl.GetViewPos() + (Vector3)spaceCtrl.coordiateCtrl.GetOffsetFromView(target.worldPos);
		spaceCtrl.canMoveCamera = false;
		spaceCtrl.MoveToPosition(viewPos, () => {
			spaceCtrl.canMoveCamera = true;
		});
	}

	/// <summary>
	/// The first held mission whose star is in space and not found yet; none before the player has
	/// been through the mission list's tutorial.
	/// </summary>
	private void StartNextHint()
	{
		if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_MISSION))
		{
			return;
		}
		GameController gameCtrl = TSRootBehaviour<GameController>.Instance;
		foreach (MissionInfo missionInfo in Singleton<SaveInfoManager>.Instance.playerInfo.missionInfos)
		{
			if (!GameController.CheckStarFound(missionInfo.starId) && null != gameCtrl.spaceCtrl.GetStarBaseData(missionInfo.starId))
			{
				hintV2Info.isProcess = true;
				hintV2Info.nowStarId = missionInfo.starId;
				SetState(1);
				Singleton<AnalyticManager>.Instance.SendGameMissionStart();
				return;
			}
		}
	}

	private void NextState()
	{
		SetState(hintV2Info.state + 1);
		if (hintV2Info.state == 2)
		{
			Singleton<AnalyticManager>.Instance.SendHintV2State2(hintV2Info.nowStarId);
		}
		else
		{
			Singleton<AnalyticManager>.Instance.SendHintV2State3(hintV2Info.nowStarId);
		}
	}

	/// <summary>
	/// A state starts with no time searched and lasts a random time in the mode's range; state 3
	/// lasts until the star is found.
	/// </summary>
	private void SetState(int state)
	{
		GameDataController gameData = TSRootBehaviour<GameDataController>.Instance;
		hintV2Info.state = state;
		hintV2Info.stateTime = 0;
		if (state == 1)
		{
			hintV2Info.stateLimit = UnityEngine.Random.Range(gameData.lockState2MinTime, gameData.lockState2MaxTime);
		}
		else if (state == 2)
		{
			hintV2Info.stateLimit = UnityEngine.Random.Range(gameData.lockState3MinTime, gameData.lockState3MaxTime);
		}
		SaveHintV2Info();
	}

	private HintV2Setting GetSetting()
	{
		HintV2Setting[] settings = TSRootBehaviour<GameDataController>.Instance.hintV2Setting;
		return settings[Mathf.Clamp(hintV2Info.state - 1, 0, settings.Length - 1)];
	}

	private void SaveHintV2Info()
	{
		SaveHelper.Instance.SaveFile(hintV2Info, HintKey);
	}

	/// <summary>
	/// Going away, a running hint schedules the notification of its next state (state 3: a
	/// reminder of the waiting guide); coming back cancels them, and the hint reaches the state the
	/// notification told of if the player was away that long.
	/// </summary>
	private void OnApplicationPause(bool isPause)
	{
		NotificationController notificationCtrl = TSRootBehaviour<MainController>.Instance.notificationCtrl;
		GameDataController gameData = TSRootBehaviour<GameDataController>.Instance;
		if (isPause)
		{
			if (!hintV2Info.isProcess)
			{
				return;
			}
			hintV2Info.pauseTicks = DateTime.UtcNow.Ticks;
			SaveHintV2Info();
			if (hintV2Info.state < 3)
			{
				notificationCtrl.ScheduleLocalNotification(("HintV2_Notification_" + (hintV2Info.state + 1)).ToLocalText(), GetAwayLimit());
			}
			else
			{
				Singleton<AnalyticManager>.Instance.SendHintV2NotificationState3(hintV2Info.nowStarId);
				notificationCtrl.ScheduleLocalNotification("HintV2_Notification_3".ToLocalText(), gameData.foundStarIntervalSec);
			}
			return;
		}

		notificationCtrl.CancelAllLocalNotifications();
		if (0 == hintV2Info.pauseTicks)
		{
			return;
		}
		double awaySec = (DateTime.UtcNow - new DateTime(hintV2Info.pauseTicks, DateTimeKind.Utc)).TotalSeconds;
		hintV2Info.pauseTicks = 0;
		if (hintV2Info.state < 3 && awaySec >= GetAwayLimit())
		{
			NextState();
		}
		SaveHintV2Info();
	}

	/// <summary>
	/// The seconds away after which the hint goes on to its next state: the notification times,
	/// which are in minutes.
	/// </summary>
	private double GetAwayLimit()
	{
		GameDataController gameData = TSRootBehaviour<GameDataController>.Instance;
		return (hintV2Info.state == 1 ? gameData.notificationTimeState1 : gameData.notificationTimeState2) * 60;
	}
}
