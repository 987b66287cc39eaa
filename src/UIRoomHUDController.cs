#define ENABLE_SOCIAL

using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities;
using UnityEngine.UI;

public class UIRoomHUDController : TSBaseBehaviour {

	public GameObject goToSpaceBtn;
	public GameObject iapBtn;
	public GameObject steamIAPBtn;
	public GameObject steamIAPHint;
	public GameObject optionsBtn;
	public GameObject databaseBtn;
	public GameObject gamecenterBtn;
	public GameObject AboutUsBtn;
	public Animator databaseBtnAni;
	public UI_RoomHUD_DatabaseStatus databaseBtnEffect;
	public GameObject spaceBtnInstructor;
	[HideInInspector]
	public HUDGlitch hudGlitch;
	private bool showSubGameCenter;
	public GameObject googleplayBtn;
	public GameObject leaderboardBtn;
	public GameObject achievementBtn;
	public GameObject stickLeaderboardBtn;
	public GameObject stickAchievementBtn;
	public GameObject tutorialMoveKeyboard;
	public GameObject tutorialMoveJoystick;
	public GameObject tutorialProp;
	public GameObject tutorialPropJoystick;
	public GameObject databaseNewHint;
	public Text databaseNewCnt;
	private void Awake() {
		EventTriggerListener.Get(goToSpaceBtn).onClick = OnGotoSpaceBtnClick;
		EventTriggerListener.Get(iapBtn).onClick = OnIAPBtnClick;
		EventTriggerListener.Get(steamIAPBtn).onClick = OnSteamIAPClick;
		EventTriggerListener.Get(optionsBtn).onClick = OnOptionsBtnClick;
		EventTriggerListener.Get(databaseBtn).onClick = OnDatabaseBtnClick;
		EventTriggerListener.Get(gamecenterBtn).onClick = OnGameCenterBtnClick;
		EventTriggerListener.Get(AboutUsBtn).onClick = OnAboutUsBtnClick;
		EventTriggerListener.Get(googleplayBtn).onClick = OnGooglePlayBtnClick;
		EventTriggerListener.Get(leaderboardBtn).onClick = OnLeaderboardBtnClick;
		EventTriggerListener.Get(achievementBtn).onClick = OnAchievementBtnClick;
		EventTriggerListener.Get(stickLeaderboardBtn).onClick = OnLeaderboardBtnClick;
		EventTriggerListener.Get(stickAchievementBtn).onClick = OnAchievementBtnClick;
		hudGlitch = GetComponent<HUDGlitch>();
		AboutUsBtn.SetActive(true);
		iapBtn.SetActive(true);
		gamecenterBtn.SetActive(true);
		googleplayBtn.SetActive(true);
		leaderboardBtn.SetActive(true);
		achievementBtn.SetActive(true);
		stickLeaderboardBtn.SetActive(true);
		stickAchievementBtn.SetActive(true);
	}

	private void OnEnable() {
		Singleton<PlatformControllerManager>.Instance.onSpaceDown += OnSpaceDown;
		Singleton<PlatformControllerManager>.Instance.onDatabaseDown += OnDatabaseDown;
		Singleton<PlatformControllerManager>.Instance.onSettingDown += OnSettingDown;
		Singleton<PlatformControllerManager>.Instance.onShopDown += OnShopDown;
		Singleton<PlatformControllerManager>.Instance.onAboutUsDown += OnAboutUsDown;
		Singleton<PlatformControllerManager>.Instance.onLeaderboard += OnStickLeaderboard;
		Singleton<PlatformControllerManager>.Instance.onAchievement += OnStickAchievement;
		Singleton<PlatformControllerManager>.Instance.onSteamIAPDown += OnSteamIAPDown;
		Singleton<PlatformControllerManager>.Instance.onGameCenter += OnGameCenterDown;
	}

	private void OnDisable() {
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onSpaceDown -= OnSpaceDown;
		}
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onDatabaseDown -= OnDatabaseDown; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onSettingDown -= OnSettingDown; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onShopDown -= OnShopDown; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onAboutUsDown -= OnAboutUsDown; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onLeaderboard -= OnStickLeaderboard; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onAchievement -= OnStickAchievement; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onSteamIAPDown -= OnSteamIAPDown; }
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onGameCenter -= OnGameCenterDown; }
	}

	private void OnSpaceDown(bool isDown) {
		if (TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && goToSpaceBtn.activeInHierarchy) {
			OnGotoSpaceBtnClick(goToSpaceBtn);
		}
	}
	private void OnDatabaseDown(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && databaseBtn.activeInHierarchy){
			OnDatabaseBtnClick(databaseBtn);
		}
	}
	private void OnSettingDown(bool isDown) {
		if (TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && optionsBtn.activeInHierarchy) {
			OnOptionsBtnClick(optionsBtn);
		}
	}
	private void OnShopDown(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && iapBtn.activeInHierarchy){
			OnIAPBtnClick(iapBtn);
		}
	}
	private void OnAboutUsDown(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && AboutUsBtn.activeInHierarchy){
			OnAboutUsBtnClick(AboutUsBtn);
		}
	}
	private void OnStickLeaderboard(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && stickLeaderboardBtn.activeInHierarchy){
			OnLeaderboardBtnClick(stickLeaderboardBtn);
		}
	}
	private void OnStickAchievement(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && stickAchievementBtn.activeInHierarchy){
			OnAchievementBtnClick(stickAchievementBtn);
		}
	}
	private void OnSteamIAPDown(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && steamIAPBtn.activeInHierarchy){
			OnSteamIAPClick(steamIAPBtn);
		}
	}
	private void OnGameCenterDown(bool isDown) {
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera && gamecenterBtn.activeInHierarchy){
			OnGameCenterBtnClick(gamecenterBtn);
		}
	}

	public void Show(bool isShow, bool haveNewColle, bool btnSpaceShowNew = false) {

		cacheGameObj.SetActive(isShow);
		
		spaceBtnInstructor.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMHUD));
		
		if(isShow){
			SetDatabaseNew(haveNewColle);
			Singleton<HeatmapManager>.Instance.ResetTimer();
		}
		
		if (isShow && Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT)) {
			if(cacheGameObj.activeSelf){
				hudGlitch.ExecuteGlitch(true);
			}
		} else {
			hudGlitch.ExecuteGlitch(false);
		}
		
		if (btnSpaceShowNew) {
			goToSpaceBtn.GetComponent<Animator>().SetTrigger("NEW");
		}
		
		stickLeaderboardBtn.SetActive(false);
		stickAchievementBtn.SetActive(false);
		gamecenterBtn.SetActive(false);
		googleplayBtn.SetActive(true);
		showSubGameCenter = false;
		ShowSubGameCenterIcons(showSubGameCenter);
		steamIAPBtn.SetActive(false);
		steamIAPHint.SetActive(false);
		
		tutorialMoveKeyboard.SetActive(false);
		tutorialMoveJoystick.SetActive(false);
		ResetTutorialRoomMoveKeyboard();
		
		tutorialProp.SetActive(false);
		tutorialPropJoystick.SetActive(false);
		ResetTutorialRoomProp();
	}
	
	private void ShowRoomPCTutorial(GameObject target, bool isShow) {
		isShow=false;
		
		CanvasGroup cg = target.GetComponent<CanvasGroup>();
		if (!isShow) {
			if (target.activeInHierarchy && cg!=null && cg.alpha ==1) {
				cg.DOFade(0,0.5f).OnComplete(()=>target.SetActive(false));
			}
			else {
				target.SetActive(false);
			}
		}
		else {
			if (cg!=null) {
				cg.alpha=1;
			}
			target.SetActive(isShow);
		}
	}
	
	private void SetDatabaseNew(bool haveNew) {
		databaseBtnEffect.DataNew(haveNew);
		databaseBtnAni.SetBool("NEW", haveNew);
		databaseNewHint.SetActive(haveNew);
		databaseNewCnt.text = Singleton<SaveInfoManager>.Instance.GetCollectionNewCount().ToString();
	}
	
	public void ResetTutorialRoomMoveKeyboard() {
		if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD)) {
			if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK) {
				ShowRoomPCTutorial(tutorialMoveJoystick, true);
			}
			else {
				ShowRoomPCTutorial(tutorialMoveKeyboard, true);
			}
		}
		else {
			ShowRoomPCTutorial(tutorialMoveKeyboard, false);
			ShowRoomPCTutorial(tutorialMoveJoystick, false);
		}
	}
	
	public void ResetTutorialRoomProp() {
		if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP)) {
			if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK) {
				ShowRoomPCTutorial(tutorialPropJoystick, true);
			}
			else {
				ShowRoomPCTutorial(tutorialProp, true);
			}
		}
		else {
			ShowRoomPCTutorial(tutorialProp, false);
			ShowRoomPCTutorial(tutorialPropJoystick, false);
		}
	}
	
	private void ShowSubGameCenterIcons(bool isShow) {
		leaderboardBtn.SetActive(isShow);
		achievementBtn.SetActive(isShow);
		if (isShow) {
			leaderboardBtn.transform.DOLocalMoveX(0, 0.2f).From();
			achievementBtn.transform.DOLocalMoveX(0, 0.2f).From();
		}
	}

	private void OnGotoSpaceBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		
		if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD)) {
			if (Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD)) {
				Singleton<SaveInfoManager>.Instance.SaveGame();
			}
		}
		if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP)) {
			if (Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMPROP)) {
				Singleton<SaveInfoManager>.Instance.SaveGame();
			}
		}
		if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.PAYWALL) && !Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME)) {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
			Show(false, false);
			TSRootBehaviour<UIRootController>.Instance.paywallCtrl.Show(() => {
				TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
				Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
			});
		} else {	
			if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.PAYWALL)) {Singleton<AnalyticManager>.Instance.LogFbEventPurchased();}
			TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnSpace);
			Singleton<AnalyticManager>.Instance.SendRoomUp();
			TSRootBehaviour<GameController>.Instance.EnterSpace();
		}
	}

	private void OnIAPBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
		Singleton<AnalyticManager>.Instance.SendShopBtn();
		TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
		Show(false, false);
		TSRootBehaviour<UIRootController>.Instance.shopCtrl.Show(() => {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
			Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew(), false);
		}, null);
	}
	
	private void OnSteamIAPClick(GameObject obj) {
	}

	private void OnOptionsBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		Singleton<AnalyticManager>.Instance.SendOptionBtn();
		TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
		Show(false, false);
		TSRootBehaviour<UIRootController>.Instance.optionCtrl.Show(() => {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
			Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew(), false);
		});
	}

	private void OnDatabaseBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		Singleton<AnalyticManager>.Instance.SendDatabaseBtn(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
		SetDatabaseNew(false);
		TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
		Show(false, false);
		TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(true, true, () => {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
			Show(true, false);
		});
	}

	private void OnGameCenterBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
#if ENABLE_SOCIAL
		Singleton<SocialController>.Instance.ShowLeaderboardUI();
#endif
	}
	private void OnGooglePlayBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
#if ENABLE_SOCIAL
		if (Singleton<SocialController>.Instance.localUser.authenticated==true) {
			showSubGameCenter = !showSubGameCenter;
			ShowSubGameCenterIcons(showSubGameCenter);
		}
		else {
			Singleton<SocialController>.Instance.localUser.Authenticate((bool success) => {
			});
		}
#endif
	}
	private void OnLeaderboardBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
#if ENABLE_SOCIAL
		Singleton<SocialController>.Instance.ShowLeaderboardUI();
#endif
	}
	private void OnAchievementBtnClick(GameObject obj) {
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
#if ENABLE_SOCIAL
		Singleton<SocialController>.Instance.ShowAchievementUI();
#endif
	}

	private void OnAboutUsBtnClick(GameObject obj) {
		Singleton<HeatmapManager>.Instance.LogTimeEvent("UI_RoomHUD", obj.transform);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		Singleton<AnalyticManager>.Instance.SendAboutUsBtn();
		TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
		Show(false, false);
		TSRootBehaviour<UIRootController>.Instance.aboutUsCtrl.Show(true, () => {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
			Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
		});
	}
}
