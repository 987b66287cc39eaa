/*
 * Boots the app and runs the main-menu flow up to loading the game scene. Awake creates child
 * controllers from prefabs and readies the save, settings, language and platform singletons. Start
 * then loads the save, shows a headphones screen once per process, opens the main menu and starts
 * the IAP product fetch. A play click chains optional language, select and cutscene screens for
 * new games, a gamepad step, a difficulty or post-story mode choice, and finally the loader, whose
 * coroutine preloads fonts, additively loads the "Game" scene and hands over to
 * GameController.PreStartGame. Separately, a forbidden-keyword list read from streaming assets
 * backs a substring check on messages.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Opus.Encodings;
using SolvoVik.Utilities;
using SolvoVik.Utilities.GoogleData;
using SolvoVik.Utilities.Save;
using SolvoVik.Utilities.UGUI;
using SolvoVik.Utilities.Fonts;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.Iap;
using SolvoVik.Utilities.MultiPlatform;
using Facebook.Unity;

public partial class MainController : TSRootBehaviour<MainController> {

  #region  parms
  public GameObject googleDataPrefab;
  [HideInInspector]
  public GoogleDataManager googleDataCtrl;
  public GameObject gameDataPrefab;
  public GameObject solarCtrlPrefab;
  public GameObject audioCtrlPrefab;
  public GameObject hideRoomObj;
  public NotificationController notificationCtrl;
  public FontCacheManager fontCacheDefaultCtrl;
  public CursorController cursorCtrl;

  /// <summary>
  /// Null until LoadGameScene finds the loaded scene's "GameController" object.
  /// </summary>
  GameController gameCtrl;
  public EventSystem eventSystem;

  [TextArea]
  public string IAPAndroidKey;
  #endregion

  /// <summary>
  /// True when SaveInfoManager.LoadGame returns false; set in Init and read by the main menu and
  /// the play-click flow.
  /// </summary>
  bool isNewGame;
  public EnumPlatformControl EditorController;
  #region Develop
  [Header("Develop")]
  public GUISkin developGuiSkin;
  public FPSUGui fpsLink;
  #endregion

  /// <summary>
  /// Static, so it survives the scene reload in BackToMainMenu and the headphones screen appears
  /// only on the first Init of the process.
  /// </summary>
  static bool isShowHeadphones = false;

  /// <summary>
  /// Stays empty until LoadForbiddenData finishes, and while empty CheckIsForbiddenMsg returns
  /// false.
  /// </summary>
  List<string> forbiddenKeywords = new List<string>();

  void Awake() {
    //set mobile
    Application.targetFrameRate = 30;
    Input.multiTouchEnabled=false;
    // A pointer must move 30 pixels before the event system treats it as a drag.
    eventSystem.pixelDragThreshold = 30;
    googleDataCtrl = TSUtil.Instantiate(googleDataPrefab, this.transform)
     .GetComponent<GoogleDataManager>();
    TSUtil.Instantiate(gameDataPrefab,this.transform);

    //init audio ctrl
    TSUtil.Instantiate(audioCtrlPrefab,this.transform);

    TSUtil.Instantiate(solarCtrlPrefab,this.transform);

    //init save helper
    SaveEncoder encoder = new SaveEncoder();
    // The encoder is installed before the saved-games, social and settings controllers are
    // initialized below.
    SaveHelper.Instance.Initialize(encoder);
    SavedGamesController.Instance.Initialize();
    SocialController.Instance.Initialize();
    GameSettingController.Instance.Initialize();
    // first preget system language
    LanguageManager.Instance.PreGetSystemLanguage();
    #region get Locale then fetch new locale data
    // The language in the saved options overrides the system language read just above.
    LocalizationManager.Instance.nowLanguage = SaveInfoManager.Instance.optionInfo.language;
    #endregion

    SaveInfoManager.Instance.SaveOptionInfo();
    SaveInfoManager.Instance.InitialDeviceId();
    //PlatformControllerManager
    PlatformControllerManager.Instance.eventSystem = eventSystem;
    // init platform controller
    PlatformManager.Init(OPUSPlatformFetcher.Instance);
  }

  /// <summary>
  /// Unity calls Start after every Awake, so the singletons set up there are ready for Init.
  /// </summary>
  void Start() {
    Init();
    AnalyticManager.Instance.SendFirstLaunch();
    IAPManager.Instance.InitIAP(IAPAndroidKey);
    FetchShopProducts(OnMainFetchProducts);
  }

  public void Init() {
    //check load game
    isNewGame = !SaveInfoManager.Instance.LoadGame();
    // Keeps only missions whose star GameController.CheckStarFound reports as found, and stores
    // just their mission ids.
    UIRootController.Instance.missionList = SaveInfoManager.Instance.playerInfo.missionInfos.FindAll(m => GameController.CheckStarFound(m.starId)).ConvertAll(m => m.missionId);

    #region init analytics
    //set analytic GA
    if (null == GoogleAnalyticsChecker.instance.googleAnalytics) {
      Debug.LogError("googleAnalyticsManager GAv4 is null");
    }
    else {
      AnalyticManager.Instance.googleAnalytics = GoogleAnalyticsChecker.instance.googleAnalytics;
    }
    #endregion
    AnalyticManager.Instance.LoadAnalyticInfo();

    #region Show UI MainMenu
    // show main menu
    cursorCtrl.SetCursorActive(false);
    // Wrapped in an action so it can run either at once or after the headphones screen closes.
    Action mainMenuStart = () => {
      UIRootController.Instance.mainMenuController.Show(
           isNewGame, OnMainMenuPlayClick);
      AudioController.Instance.PlayMainMenuBGM();
      AnalyticManager.Instance.ShowMainMenu();
      #region for coop
      SocialController.Instance.ResendAchievements();
      #endregion
      
      // After the survey step, the launch step is given null and so ends the chain.
      CheckSurveyProgress(() => {
        CheckSteamIAPLaunchProgress(null);
      });
    };
    if (!isShowHeadphones) {
      isShowHeadphones = true;
      UIRootController.Instance.headphonesCtrl.Show(() => {
        mainMenuStart.Invoke();
      });
    }
    else {
      mainMenuStart.Invoke();
    }
    #endregion
  }
  #region Survey
  /// <summary>
  /// Asks at most once per save: only when Earth is found and the survey has not been asked yet.
  /// </summary>
  void CheckSurveyProgress(Action nextProcess) {
    if (SaveInfoManager.Instance.playerInfo.isFoundEarth &&
      !SaveInfoManager.Instance.optionInfo.isAskSurvey) {
      Debug.Log("Survey Ask Done");
      // The flag is saved before the roll, so a player who loses the roll is never offered the
      // survey again.
      SaveInfoManager.Instance.optionInfo.isAskSurvey = true;
      SaveInfoManager.Instance.SaveOptionInfo();
      // With surveyShowPercent at 25, a roll of 0 to 100 falls below it roughly one time in four.
      float rand = UnityEngine.Random.Range(0f, 100f);
      if (rand < GameSettingController.Instance.surveyShowPercent) {
        LoadSurveySetting(nextProcess);
      }
      else if (nextProcess != null) {
        nextProcess();
      }
    }
    else if (nextProcess != null) {
      nextProcess();
    }
  }
  /// <summary>
  /// Fetches the survey JSON and forwards the status code, body and continuation to
  /// OnLoadSurveySetting.
  /// </summary>
  void LoadSurveySetting(Action onLoadSurveySetting) {
    HttpManager.Instance.SendRequest(new WWW(ConstValue.SURVEY_SETTING),
      (statusCode, text) => OnLoadSurveySetting(statusCode, text, onLoadSurveySetting));
  }

  /// <summary>
  /// Starts from localized defaults and overrides each one only when the downloaded JSON has that
  /// key for the current language.
  /// </summary>
  void OnLoadSurveySetting(int statusCode, String text, Action onLoadSurveySetting) {
    var DefaultTitleKey = "UISurvey_Title";
    var DefaultMessageKey = "UISurvey_Text";
    var DefaultOkKey = "UISurvey_Yes";
    var DefaultNoKey = "UISurvey_No";
    var DefaultLinkKey = "UISurvey_Link";
    String title = LocalizationManager.Instance.GetLocalizationString(DefaultTitleKey);
    String message = LocalizationManager.Instance.GetLocalizationString(DefaultMessageKey);
    String ok = LocalizationManager.Instance.GetLocalizationString(DefaultOkKey);
    String no = LocalizationManager.Instance.GetLocalizationString(DefaultNoKey);
    String link = LocalizationManager.Instance.GetLocalizationString(DefaultLinkKey);
    try {
      // Returning inside try still runs finally, so a non-200 reply shows the survey with the
      // localized defaults.
      if (statusCode != 200) return;

      // The enum name is used as the JSON key, so the top-level keys must match the language enum
      // names.
      var nowLanguage = LocalizationManager.Instance.nowLanguage.ToString();
      // Expected shape: language name mapped to a table of the five survey keys; a malformed or
      // "null" body throws, and the catch logs it before finally shows the defaults.
      var settings = JsonConvert.DeserializeObject<IDictionary<String, IDictionary<String, String>>>(text);
      if (settings.ContainsKey(nowLanguage)) {
        var setting = settings[nowLanguage];
        if (setting.ContainsKey(DefaultTitleKey))
          title = setting[DefaultTitleKey];
        if (setting.ContainsKey(DefaultMessageKey))
          message = setting[DefaultMessageKey];
        if (setting.ContainsKey(DefaultOkKey))
          ok = setting[DefaultOkKey];
        if (setting.ContainsKey(DefaultNoKey))
          no = setting[DefaultNoKey];
        if (setting.ContainsKey(DefaultLinkKey))
          link = setting[DefaultLinkKey];
      }
    }
    catch (Exception e) {
      Debug.Log(e.Message);
    }
    finally {
      ShowSurveyNotification(title, message, ok, no, link, onLoadSurveySetting);
    }
  }

  /// <summary>
  /// The fields named LocalKey carry already-resolved text here, with EnableLocalKey set to false.
  /// </summary>
  void ShowSurveyNotification(String title, String message, String ok, String no, String linkUrl, Action nextProcess) {
    //set Google analytics
    AnalyticManager.Instance.SendSurveyEnter();

    UINotificationFullController.Setting surveySetting = new UINotificationFullController.Setting {
      TitleLocalKey = title,
      MessageLocalKey = message,
      OkLocalKey = ok,
      NoLocalKey = no,
      EnableLocalKey = false,
      OnOkClick = () => {
        AnalyticManager.Instance.SendSurveyClick(true);
        // Appends with "&", so linkUrl is expected to carry a query string already.
        String url = linkUrl + "&platform=" + ConstValue.GAME_GROUP;
        Debug.Log("OnBtnOkClick: "+url);
        Application.OpenURL(url);
        // Both buttons continue the chain, so the survey never blocks the main menu flow.
        if (nextProcess != null) {
          nextProcess();
        }
      },
      OnNoClick = () => {
        AnalyticManager.Instance.SendSurveyClick(false);
        if (nextProcess != null) {
          nextProcess();
        }
      }
    };
    UIRootController.Instance.notificationFullCtrl.Show(surveySetting);
  }
  #endregion

  /// <summary>
  /// Only forwards to its continuation; from Init it receives null and does nothing.
  /// </summary>
  void CheckSteamIAPLaunchProgress(Action nextProcess) {
    if (nextProcess != null) {
      nextProcess();
    }
  }

  public void SetCameraPosY(float setY) {
    // Vector3 is a struct, so the position is copied, changed and written back.
    var pos = Camera.main.transform.position;
    pos.y = setY;
    Camera.main.transform.position = pos;
  }

  /// <summary>
  /// Requests products from the store only when none are cached, passing the IAP id array for both
  /// id lists; otherwise the cached list goes straight to the callback.
  /// </summary>
  public void FetchShopProducts(Action<List<IAPProduct>> callback) {
    Debug.Log("FetchShopProducts");
    if (IAPManager.Instance.products == null) {
      String[] iapIds = GoogleDataLinker.Instance.IAPDataView.GetIAPIDs();
      IAPManager.Instance.RequestProductData(iapIds,iapIds,callback);
    }
    else if (callback != null) {
      callback(IAPManager.Instance.products);
    }
  }

  /// <summary>
  /// Ignores the list and only runs the restore check.
  /// </summary>
  void OnMainFetchProducts(List<IAPProduct> products) {
    ProductManager.CheckRestoreIAP();

  }
  #region Mainmenu Events
  void ShowLoadingUI() {
    // The callback runs once the loader is up, then ends the main menu and frees memory before the
    // scene load starts.
    UIRootController.Instance.loaderCtrl.Show(() => {
      UIRootController.Instance.MainMenuEnd();
      System.GC.Collect();
      StartCoroutine(LoadGameScene());
    });
  }

  /// <summary>
  /// Passes straight through; nextProcess must not be null.
  /// </summary>
  void CheckGamepadProgress(Action nextProcess) {
    nextProcess();
  }
  /// <summary>
  /// Three cases: no difficulty saved shows the difficulty picker; otherwise, if free mode is
  /// unlocked, the post-story picker; else continue at once.
  /// </summary>
  void CheckDifficultMode(Action nextProcess) {
    if (SaveInfoManager.Instance.optionInfo.difficultyMode == EnumDifficultyMode.NA) {
      UIModeController.Setting modeSetting = MakeDifficultyModeSetting();
      AnalyticManager.Instance.ShowModeSelect();
      UIRootController.Instance.modeController.Show(modeSetting, (selectMode) => {
        // Mode arrives as the int stored in the button setting and is cast back to the enum.
        EnumDifficultyMode difficultyMode = (EnumDifficultyMode)selectMode;
        AnalyticManager.Instance.SendModeSelect(difficultyMode);
        AnalyticManager.Instance.SendGoogleEvent_SelectMode(difficultyMode);
        UIRootController.Instance.MainMenuEnd();
        SaveInfoManager.Instance.optionInfo.difficultyMode = difficultyMode;
        SaveInfoManager.Instance.SaveOptionInfo();
        nextProcess();
      });
    }
    else if (SaveInfoManager.Instance.playerInfo.canPlayFreeMode) {
      UIModeController.Setting modeSetting = MakePostModeSetting();
      AnalyticManager.Instance.ShowPostModeSelect();
      UIRootController.Instance.modeController.Show(modeSetting, (selectMode) => {
        EnumPostMode postMode = (EnumPostMode)selectMode;
        AnalyticManager.Instance.SendPostModeSelect(postMode);
        UIRootController.Instance.MainMenuEnd();
        // Any post mode other than FREE or NORMAL leaves progress untouched but is still stored
        // below.
        if (postMode == EnumPostMode.FREE) {
          SetPostModeFree();
        }
        else if (postMode == EnumPostMode.NORMAL) {
          SetPostModeNormal();
        }
        SaveInfoManager.Instance.playerInfo.postMode = postMode;
        SaveInfoManager.Instance.SaveGame();
        nextProcess();
      });
    }
    else {
      nextProcess();
    }
  }
  void OnMainMenuPlayClick() {
    // Shared tail of the play flow: gamepad step, then difficulty or post mode, then the loader.
    Action nextProgress =() => {
        CheckGamepadProgress(() => {
          CheckDifficultMode(ShowLoadingUI);
        });
      };

    // Only a new game without FULL_GAME gets the language and select screens first.
    if (isNewGame && !SaveInfoManager.Instance.CheckProduct(EnumProduct.FULL_GAME)) {
      AnalyticManager.Instance.SendMainMenu_Start();
      #region language select first
      UIRootController.Instance.languageCtrl.Show(() => {
        UIRootController.Instance.selectCtrl.Show(() => {
          UIRootController.Instance.MainMenuEnd();
          // Checked again once the select screen closes; without FULL_GAME the demo slide plays
          // before continuing.
          if (!SaveInfoManager.Instance.CheckProduct(EnumProduct.FULL_GAME)) {
            CinemaCutsceneController.Instance.PlaySlideCutscene(EnumSlideName.Slide_Demo.ToString(),
              () => {
                nextProgress();
              }, null);
          }
          else { 
            nextProgress();
          }
        });
      });
      #endregion

    }
    else {
      AnalyticManager.Instance.SendMainMenu_Continue();
      nextProgress();
    }
  }
  /// <summary>
  /// PC offers three buttons (BOOK, EASY, HARD); other platforms offer two (EASY2, HARD2).
  /// </summary>
  UIModeController.Setting MakeDifficultyModeSetting() {
    UIModeController.Setting modeSetting = new UIModeController.Setting {
      TitleLocalKey = "UIMode_Title",
      NoteLocalKey = "UIMode_Reminder"
    };
    if (PlatformManager.nowPlatform == EnumPlatform.PC) {
      UIModeBtnBase.Setting veryEasyBtnSetting = new UIModeBtnBase.Setting {
        Mode = (int)EnumDifficultyMode.BOOK,
        TitleLocalKey = "UIMode_VeryEasyTitle",
        DescriptionLocalKey = "UIMode_VeryEasyText",
        UiTexture = SRResources.UIModeIcons.UI_Mode_IconBook
      };
      modeSetting.ButtonSettings.Add(veryEasyBtnSetting);
      UIModeBtnBase.Setting easyBtnSetting = new UIModeBtnBase.Setting {
        Mode = (int)EnumDifficultyMode.EASY,
        TitleLocalKey = "UIMode_EasyTitle",
        DescriptionLocalKey = "UIMode_EasyText",
        UiTexture = SRResources.UIModeIcons.UI_Mode_IconPc
      };
      modeSetting.ButtonSettings.Add(easyBtnSetting);
      UIModeBtnBase.Setting hardBtnSetting = new UIModeBtnBase.Setting {
        Mode = (int)EnumDifficultyMode.HARD,
        TitleLocalKey = "UIMode_HardTitle",
        DescriptionLocalKey = "UIMode_HardText",
        UiTexture = SRResources.UIModeIcons.UI_Mode_IconStar
      };
      modeSetting.ButtonSettings.Add(hardBtnSetting);
    }
    else {
      UIModeBtnBase.Setting easyBtnSetting = new UIModeBtnBase.Setting {
        Mode = (int)EnumDifficultyMode.EASY2,
        TitleLocalKey = "UIMode_Pc2Title",
        DescriptionLocalKey = "UIMode_Pc2Text",
        UiTexture = SRResources.UIModeIcons.UI_Mode_IconBook
      };
      modeSetting.ButtonSettings.Add(easyBtnSetting);
      UIModeBtnBase.Setting hardBtnSetting = new UIModeBtnBase.Setting {
        Mode = (int)EnumDifficultyMode.HARD2,
        TitleLocalKey = "UIMode_Pc3Title",
        DescriptionLocalKey = "UIMode_Pc3Text",
        UiTexture = SRResources.UIModeIcons.UI_Mode_IconStar
      };
      modeSetting.ButtonSettings.Add(hardBtnSetting);
    }
    return modeSetting;
  }

  /// <summary>
  /// Two buttons, NORMAL and FREE, whose int modes CheckDifficultMode casts to EnumPostMode.
  /// </summary>
  UIModeController.Setting MakePostModeSetting() {
    UIModeController.Setting modeSetting = new UIModeController.Setting {
      TitleLocalKey = "UIPostStoryMode_Title",
      NoteLocalKey = "UIPostStoryMode_Reminder"
    };

    UIModeBtnBase.Setting endingBtnSetting = new UIModeBtnBase.Setting {
      Mode = (int)EnumPostMode.NORMAL,
      TitleLocalKey = "UIPostStoryMode_EndingTitle",
      DescriptionLocalKey = "UIPostStoryMode_EndingDescription",
      UiTexture = SRResources.UIModeIcons.UI_PostMode_IconNormal
    };
    modeSetting.ButtonSettings.Add(endingBtnSetting);

    UIModeBtnBase.Setting freeBtnSetting = new UIModeBtnBase.Setting {
      Mode = (int)EnumPostMode.FREE,
      TitleLocalKey = "UIPostStoryMode_FreeModeTitle",
      DescriptionLocalKey = "UIPostStoryMode_FreeModeDescription",
      UiTexture = SRResources.UIModeIcons.UI_PostMode_IconFree
    };
    modeSetting.ButtonSettings.Add(freeBtnSetting);

    return modeSetting;
  }

  UIModeController.Setting MakePadModeSetting() {
    UIModeController.Setting modeSetting = new UIModeController.Setting {
      TitleLocalKey = "UIMode_ControlTitle",
      NoteLocalKey = "UIMode_ControlReminder",
      onPreModeCheck = (int selectMode, Action<bool> onCheckMode) => {
        if (selectMode == (int)EnumPlatformControl.JOYSTICK) {
          // Switches to joystick and hides the cursor before asking, so the confirm dialog is
          // answered with the pad.
          PlatformControllerManager.Instance.nowControl = EnumPlatformControl.JOYSTICK;
          cursorCtrl.SetCursorActive(false);
          StartCoroutine(TSUtil.WaitForNextFrame( () => {
            int oldIdx= UIRootController.Instance.notificationCtrl.transform.GetSiblingIndex();
            // Moves the notification to the last sibling so it draws above the mode screen, and
            // restores its old index after the answer.
            UIRootController.Instance.notificationCtrl.transform.SetAsLastSibling();
            UIRootController.Instance.notificationCtrl.ShowConfirm("UINotification_Confirm_Gamepad",
                ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, (isYes) => {
              if (!isYes) {
                AnalyticManager.Instance.SendSelectGamepadPadConfirm(false);
                // Declining reverts control to mouse and keyboard before the choice is rejected.
                PlatformControllerManager.Instance.nowControl = EnumPlatformControl.MOUSE_KEYBOARD;
              }
              else {
                AnalyticManager.Instance.SendSelectGamepadPadConfirm(true);
              }
              UIRootController.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);
              onCheckMode(isYes);
              }, false, false, 5);
            }));
        }
        else {
          // Any mode other than joystick is accepted without a prompt.
          onCheckMode(true);
        }
      }
    };
    modeSetting.ButtonSettings.Add(new UIModeBtnBase.Setting {
      Mode = (int)EnumPlatformControl.MOUSE_KEYBOARD,
      TitleLocalKey = "UIMode_KeyboardTitle",
      DescriptionLocalKey = string.Empty,
      UiTexture = SRResources.UIModeIcons.UI_Mode_IconKeys
    }
    );
    modeSetting.ButtonSettings.Add(new UIModeBtnBase.Setting {
      Mode = (int)EnumPlatformControl.JOYSTICK,
      TitleLocalKey = "UIMode_GamepadTitle",
      DescriptionLocalKey = string.Empty,
      UiTexture = SRResources.UIModeIcons.UI_Mode_IconPad
    }
    );
    return modeSetting;
  }

  /// <summary>
  /// Swaps FINAL_MISSION progress for FREE_MODE and resets hint state that was running on Earth,
  /// then sets stable voltage, stage-one room music and muted space music.
  /// </summary>
  void SetPostModeFree() {
    // set save data
    SaveInfoManager.Instance.RemoveProgress(EnumGameProgress.FINAL_MISSION);
    SaveInfoManager.Instance.AddProgress(EnumGameProgress.FREE_MODE);
    if (HintV2Manager.Instance.hintV2Info.isProcess
      && HintV2Manager.Instance.hintV2Info.nowStarId.Equals(ConstValue.EARTH_STARID)) {
      HintV2Manager.Instance.InitHintV2Info();
    }
    SaveInfoManager.Instance.playerInfo.roomVoltageState = VoltageState.STABLE;
    SaveInfoManager.Instance.playerInfo.currentRoomBGM = AudioBGM.AudioCallType.BGM_STAGE_ONE;
    SaveInfoManager.Instance.playerInfo.currentSpaceBGM = AudioBGM.AudioCallType.BGM_MUTE;
  }

  /// <summary>
  /// Mirror of SetPostModeFree: restores FINAL_MISSION, alert voltage and the last BGM in both room
  /// and space.
  /// </summary>
  void SetPostModeNormal() {
    SaveInfoManager.Instance.AddProgress(EnumGameProgress.FINAL_MISSION);
    SaveInfoManager.Instance.RemoveProgress(EnumGameProgress.FREE_MODE);
    SaveInfoManager.Instance.playerInfo.roomVoltageState = VoltageState.ALERT;
    SaveInfoManager.Instance.playerInfo.currentRoomBGM = AudioBGM.AudioCallType.BGM_LAST;
    SaveInfoManager.Instance.playerInfo.currentSpaceBGM = AudioBGM.AudioCallType.BGM_LAST;
  }
  #endregion
  public void BackToMainMenu() {
    // All tweens are cleared before scene 0 reloads, so none keep animating objects the reload
    // destroys.
    DOTween.Clear(true);
    Application.LoadLevel(0);
  }

  public void StartWaitForEndOfFrame(Action callback) {
    StartCoroutine(TSUtil.WaitForEndOfFrame(callback));
  }
  #region general coroutine
  /// <summary>
  /// Progress is split into a font share of 0.3 per preloaded font and a scene share of 0.7.
  /// </summary>
  IEnumerator LoadGameScene() {
    float loadingPercent = 0f;

    AudioController.Instance.MuteBGM();
    AudioController.Instance.ChangeSnapsht_MainMenuToLoading();
    yield return new WaitForEndOfFrame();
    #region preload Language fonts

    fontCacheDefaultCtrl.StartPreLoadFonts(LocalizationManager.Instance.GetLocalizationString("Fontcache"));
    // Polls at most 100 times, 0.25 s apart, so the font wait is capped at about 25 seconds.
    int cnt = 100;
    float perPercent = 0.3f;
    while (cnt > 0 && !fontCacheDefaultCtrl.CheckPreLoadDone()) {
      // Recomputed from zero each pass by counting finished fonts.
      loadingPercent = 0f;
      for (int fontIndex = 0; fontIndex < fontCacheDefaultCtrl.preLoadFonts.Length; fontIndex++) {
        if (fontCacheDefaultCtrl.preLoadFonts[fontIndex].isPreLoadDone) {
          loadingPercent += perPercent;
        }
      }
      UIRootController.Instance.loaderCtrl.SetProgress(loadingPercent);
      yield return new WaitForSeconds(0.25f);
      cnt--;
    }

    // Set to the full font share even when the cap ran out with fonts unfinished.
    loadingPercent = fontCacheDefaultCtrl.preLoadFonts.Length * perPercent;
    UIRootController.Instance.loaderCtrl.SetProgress(loadingPercent);
    #endregion

    float levelPercent = 0.7f;
    AsyncOperation asyn;
    asyn = Application.LoadLevelAdditiveAsync("Game");
    while (!asyn.isDone) {
      // With one font and the load half done: 0.3 + 0.5 × 0.7 = 0.65.
      UIRootController.Instance.loaderCtrl.SetProgress(loadingPercent + asyn.progress * levelPercent);
      yield return new WaitForSeconds(0.25f);
    }

    #region after load game
    loadingPercent += levelPercent;
    // Requires an object named "GameController" in the additively loaded scene.
    gameCtrl = GameObject.Find("GameController").GetComponent<GameController>();
    loadingPercent = 1;
    UIRootController.Instance.loaderCtrl.SetProgress(loadingPercent);
    yield return new WaitForSeconds(0.2f);
    #endregion

    #region end effec
    UIRootController.Instance.loaderCtrl.EndEffectProgress();
    yield return new WaitForSeconds(0.25f);
    #endregion
    // Runs only after the loader's end effect has had 0.25 s to play.
    gameCtrl.PreStartGame();

  }
  #endregion

  #region Forbidden word check
  public void InitForbiddenData() {
    // Must have finished before CheckIsForbiddenMsg can match anything.
    StartCoroutine(LoadForbiddenData());
  }

  IEnumerator LoadForbiddenData() {
    string path = System.IO.Path.Combine(Application.streamingAssetsPath, "ForbiddenKeyWord");
    // Splitting on both characters leaves empty entries for CRLF line ends, which the loop skips.
    char[] split = { '\n', '\r' };
    string[] strs = null;
    // When streamingAssetsPath is a URL it is read through WWW; otherwise the file is read from
    // disk.
    if (path.Contains("://")) {
      var www = new WWW(path);
      yield return www;
      strs = www.text.Split(split);
    }
    else {
      strs = System.IO.File.ReadAllText(path).Split(split);
    }

    for (int i = 0; i < strs.Length; i++) {
      if (string.IsNullOrEmpty(strs[i]))
        continue;
      // Lines are kept untrimmed, and a second call appends the same words again.
      forbiddenKeywords.Add(strs[i]);
    }
    Debug.Log("CN forbiddenKeywords done");
  }

  /// <summary>
  /// Returns true on the first keyword found as an ordinal substring and logs the pair; with an
  /// empty list it returns false.
  /// </summary>
  public bool CheckIsForbiddenMsg(string checkStr) {
    if (forbiddenKeywords == null) {
      Debug.LogError("CN CheckIsForbiddenMsg forbiddenKeywords null");
      return false;
    }
    for (int i = 0; i < forbiddenKeywords.Count; i++) {
      if (string.IsNullOrEmpty(forbiddenKeywords[i])) {
        continue;
      }
      if (checkStr.Contains(forbiddenKeywords[i])) {
        Debug.Log(string.Format("CN forbidden [{0}] = [{1}]", checkStr, forbiddenKeywords[i]));
        return true;
      }
    }
    return false;
  }
  #endregion
}
