/*
 * Runs the options panel. Show records the starting state (cursor visibility, the selected UI
 * object, the control scheme and the pending difficulty) and refreshes each control from the saved
 * option info. The click and submit handlers wired in Awake then change that info. Music, sound
 * and language changes are written into optionInfo and applied at once, while the difficulty
 * choice is held in lastSelectMode and only committed by OnCloseClick. The close button, the back
 * and setting buttons and the polled Android back key all lead to OnCloseClick, which saves
 * options, restores cursor and selection, runs the caller's callback and destroys the panel. The
 * processing flag keeps cloud save, cloud load and control-scheme switching from overlapping while
 * one of their confirm dialogs is pending.
 */
using System;
using System.Linq;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.MultiPlatform;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIOptionController : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject musicBtn;
    public GameObject soundBtn;
    /// <summary>
    /// Each on/off pair is driven from one saved flag by ResetMusicBtn or ResetSoundBtn, so exactly
    /// one object of the pair is active after a refresh.
    /// </summary>
    public GameObject musicOnObj;
    public GameObject musicOffObj;
    public GameObject soundOnObj;
    public GameObject soundOffObj;

    /// <summary>
    /// The connect block is hidden in Awake and shown only while a cloud save or load is running.
    /// While it is active, OnCloseClick ignores every close request.
    /// </summary>
    public GameObject cloudGroupObj;
    public GameObject cloudSaveBtn;
    public GameObject cloudLoadBtn;
    public GameObject connectBlockObj;

    /// <summary>
    /// Awake hides controllerObj. controllerText shows the label that ResetController picks for the
    /// current control scheme.
    /// </summary>
    public GameObject controllerObj;
    public GameObject controllerBtn;
    public Text controllerText;

    public GameObject gameModeBtn;
    public Text gameModeText;
    /// <summary>
    /// Pending difficulty shown on gameModeBtn. It may differ from the saved difficultyMode until
    /// OnCloseClick writes it back, so cycling through several modes and then closing commits only
    /// the final choice.
    /// </summary>
    EnumDifficultyMode lastSelectMode;

    public GameObject languageGroupRight;
    public GameObject[] languageBtns;
    /// <summary>
    /// The on colors go to the tile whose language matches the saved language, and the off colors
    /// to every other tile. ResetLanguageBtn applies each set to the frame, bg, tab and title of a
    /// UIOptionLanguageBase.
    /// </summary>
    public Color onLangFrameColor;
    public Color onLangBgColor;
    public Color onLangTabColor;
    public Color onLangTitleColor;
    public Color offLangFrameColor;
    public Color offLangBgColor;
    public Color offLangTabColor;
    public Color offLangTitleColor;

    /// <summary>
    /// Callback passed to Show. OnCloseClick invokes it after JoystickEnd and just before the panel
    /// is destroyed.
    /// </summary>
    Action closeCallback;
    /// <summary>
    /// Cursor visibility captured when the panel opens and handed back to SetCursorActive by
    /// JoystickEnd. OnCtrlClick overwrites it, so the cursor state applied on close follows the
    /// newly chosen control scheme.
    /// </summary>
    bool cursorAct;

    /// <summary>
    /// Set when a cloud save, cloud load or scheme switch starts, and cleared in that action's
    /// dialog callback (or at once for a non-joystick switch). A second click on any of these three
    /// while one is pending is dropped. Show clears it.
    /// </summary>
    bool processing;

    /// <summary>
    /// Control scheme at the time Show ran. OnCloseClick compares against it and reports a
    /// controller-mode change only if the scheme differs on exit.
    /// </summary>
    EnumPlatformControl enterPlatformCtrl;

    void Awake()
    {
        // Click and submit are wired to the same handlers, so mouse clicks and gamepad or keyboard
        // submit behave alike. Each handler receives the GameObject, which OnLanguageClick uses to
        // find the tile's language.
        EventTriggerListener.Get(closeBtn).onClick = OnCloseClick;
        EventTriggerListener.Get(gameModeBtn).onClick = OnGameModeBtnClick;
        EventTriggerListener.Get(musicBtn).onClick = OnMusicClick;
        EventTriggerListener.Get(soundBtn).onClick = OnSoundClick;
        EventTriggerListener.Get(cloudSaveBtn).onClick = OnCloudSaveClick;
        EventTriggerListener.Get(cloudLoadBtn).onClick = OnCloudLoadClick;

        for (int i = 0; i < languageBtns.Length; i++)
        {
            EventTriggerListener.Get(languageBtns[i]).onClick = OnLanguageClick;
        }
        EventTriggerListener.Get(controllerBtn).onClick = OnCtrlClick;

        EventTriggerListener.Get(closeBtn).onSubmit = OnCloseClick;
        EventTriggerListener.Get(gameModeBtn).onSubmit = OnGameModeBtnClick;
        EventTriggerListener.Get(musicBtn).onSubmit = OnMusicClick;
        EventTriggerListener.Get(soundBtn).onSubmit = OnSoundClick;

        EventTriggerListener.Get(cloudSaveBtn).onSubmit = OnCloudSaveClick;
        EventTriggerListener.Get(cloudLoadBtn).onSubmit = OnCloudLoadClick;
        for (int i = 0; i < languageBtns.Length; i++)
        {
            EventTriggerListener.Get(languageBtns[i]).onSubmit = OnLanguageClick;
        }
        EventTriggerListener.Get(controllerBtn).onSubmit = OnCtrlClick;

        // connectBlockObj must start hidden, otherwise OnCloseClick would refuse every close
        // request.
        cloudGroupObj.SetActive(true);
        connectBlockObj.SetActive(false);
        controllerObj.SetActive(false);
    }

    void OnEnable()
    {
        // While the panel is enabled, both the back and setting buttons route to OnBack. OnDisable
        // removes both hooks, and destroying the panel in End also triggers it.
        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
        Singleton<PlatformControllerManager>.Instance.onSettingDown += OnBack;
    }

    void OnDisable()
    {
        // Each unhook runs only when applicationIsInstance is true, so Instance is not requested
        // otherwise.
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
        }
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onSettingDown -= OnBack;
        }
    }

    /// <summary>
    /// The pressed/released flag is ignored, so any back or setting event closes the panel through
    /// the same path as the close button.
    /// </summary>
    private void OnBack(bool isDown)
    {
        OnCloseClick(closeBtn);
    }

    /// <summary>
    /// The Android back key is polled here once a frame in addition to the registered back
    /// handler, and both routes go through OnCloseClick.
    /// </summary>
    private void Update()
    {
        if (Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
        {
            OnCloseClick(closeBtn);
        }
    }

    /// <summary>
    /// Entry point for opening the panel. It clears processing, activates the object, captures
    /// cursor and selection through JoystickStart, and refreshes every control from saved options.
    /// It then selects gameModeBtn for gamepad navigation and reports the visit.
    /// </summary>
    public void Show(Action callback)
    {
        processing = false;

        this.gameObject.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(this.gameObject.GetComponent<Animator>());

        closeCallback = callback;

        // This runs before SetSelectObject below, so the selection pushed here is the one from
        // before the panel opened. JoystickEnd pops back to it on close.
        JoystickStart();

        ResetMusicBtn();
        ResetSoundBtn();
        ResetLanguageBtn();
        // Seeds lastSelectMode from the saved difficulty. If that value is not offered on this
        // platform, the fallback becomes the pending value and is committed on close.
        ResetGameMode(Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode);
        ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
        enterPlatformCtrl = Singleton<PlatformControllerManager>.Instance.nowControl;

        Singleton<PlatformControllerManager>.Instance.SetSelectObject(gameModeBtn);

        Singleton<AnalyticManager>.Instance.SendOptionEnter();
    }

    /// <summary>
    /// Destroying the object disables it, which runs OnDisable and unhooks the back and setting
    /// handlers.
    /// </summary>
    void End()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// GetAndDisableCursorActive returns the previous cursor state, which is kept in cursorAct, and
    /// PushSelectObject saves the current selection. JoystickEnd undoes both, so the two methods
    /// must run as a pair.
    /// </summary>
    void JoystickStart()
    {
        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();
    }

    void JoystickEnd()
    {
        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();
    }

    void ResetMusicBtn()
    {
        musicOnObj.SetActive(Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic);
        musicOffObj.SetActive(!Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic);
    }

    void ResetSoundBtn()
    {
        soundOnObj.SetActive(Singleton<SaveInfoManager>.Instance.optionInfo.enableSound);
        soundOffObj.SetActive(!Singleton<SaveInfoManager>.Instance.optionInfo.enableSound);
    }

    /// <summary>
    /// Recolors every tile. The tile whose language equals the saved language gets the on colors
    /// and all others get the off colors; if none match, every tile shows the off colors. Each
    /// entry in languageBtns needs a UIOptionLanguageBase with frame, bg, tab and title assigned.
    /// </summary>
    void ResetLanguageBtn()
    {
        for (int i = 0; i < languageBtns.Length; i++)
        {
            UIOptionLanguageBase languageBase = languageBtns[i].GetComponent<UIOptionLanguageBase>();
            if (languageBase.language == Singleton<SaveInfoManager>.Instance.optionInfo.language)
            {
                languageBase.frame.color = onLangFrameColor;
                languageBase.bg.color = onLangBgColor;
                languageBase.tab.color = onLangTabColor;
                languageBase.title.color = onLangTitleColor;
            }
            else
            {
                languageBase.frame.color = offLangFrameColor;
                languageBase.bg.color = offLangBgColor;
                languageBase.tab.color = offLangTabColor;
                languageBase.title.color = offLangTitleColor;
            }
        }
    }

    /// <summary>
    /// Shows the label for a mode and makes it the pending selection. Mouse and keyboard offers
    /// VERY_EASY, EASY and HARD, and any other value falls back to EASY. Other platforms offer PC_2
    /// and PC_3, with PC_2 as fallback. So a mode saved on the other platform family is remapped,
    /// and if it differs from the saved value it gets written on close.
    /// </summary>
    private void ResetGameMode(EnumDifficultyMode mode)
    {
        if (PlatformManager.nowPlatform == EnumPlatform.PC)
        {
            switch (mode)
            {
                case EnumDifficultyMode.VERY_EASY:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_VeryEasy");
                    lastSelectMode = EnumDifficultyMode.VERY_EASY;
                    break;
                case EnumDifficultyMode.EASY:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Easy");
                    lastSelectMode = EnumDifficultyMode.EASY;
                    break;
                case EnumDifficultyMode.HARD:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Hard");
                    lastSelectMode = EnumDifficultyMode.HARD;
                    break;
                default:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Easy");
                    lastSelectMode = EnumDifficultyMode.EASY;
                    break;
            }
        }
        else
        {
            switch (mode)
            {
                case EnumDifficultyMode.PC_2:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Pc2");
                    lastSelectMode = EnumDifficultyMode.PC_2;
                    break;
                case EnumDifficultyMode.PC_3:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Pc3");
                    lastSelectMode = EnumDifficultyMode.PC_3;
                    break;
                default:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Pc2");
                    lastSelectMode = EnumDifficultyMode.PC_2;
                    break;
            }
        }
    }

    /// <summary>
    /// Only JOYSTICK has its own label. MOUSE_KEYBOARD and any other value show the keyboard label.
    /// The string is fetched through the localization manager, so calling this again after a
    /// language change relocalizes it.
    /// </summary>
    private void ResetController(EnumPlatformControl ctrl)
    {
        switch (ctrl)
        {
            case EnumPlatformControl.JOYSTICK:
                controllerText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_Controls_Joystick");
                break;
            case EnumPlatformControl.MOUSE_KEYBOARD:
            default:
                controllerText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_Controls_Keyboard");
                break;
        }
    }

    /// <summary>
    /// Flips the saved flag and applies the new value to the audio controller before playing the on
    /// or off cue and reporting it. Writing to disk happens only in OnCloseClick.
    /// </summary>
    private void OnMusicClick(GameObject obj)
    {
        Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic = !Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic;
        TSRootBehaviour<AudioController>.Instance.EnableMusic(Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic);

        if (Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic)
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOn);
            Singleton<AnalyticManager>.Instance.SendMusicBtn(true);
        }
        else
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOff);
            Singleton<AnalyticManager>.Instance.SendMusicBtn(false);
        }

        ResetMusicBtn();
    }

    /// <summary>
    /// Same steps as OnMusicClick, for sound effects: flip the flag, apply it, play the matching
    /// cue, report it and refresh the on/off icons.
    /// </summary>
    private void OnSoundClick(GameObject obj)
    {
        Singleton<SaveInfoManager>.Instance.optionInfo.enableSound = !Singleton<SaveInfoManager>.Instance.optionInfo.enableSound;
        TSRootBehaviour<AudioController>.Instance.EnableSound(Singleton<SaveInfoManager>.Instance.optionInfo.enableSound);

        if (Singleton<SaveInfoManager>.Instance.optionInfo.enableSound)
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_SFXOn);
            Singleton<AnalyticManager>.Instance.SendSoundBtn(true);
        }
        else
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_SFXOff);
            Singleton<AnalyticManager>.Instance.SendSoundBtn(false);
        }

        ResetSoundBtn();
    }

    private void OnCloseClick(GameObject obj)
    {
        // The connect block is up during a cloud transfer, and every close request (button, back,
        // setting or Android back) returns here without effect.
        if (connectBlockObj.activeInHierarchy)
        {
            return;
        }

        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);

        // Commits the pending difficulty only if it differs from the saved one. With EASY saved,
        // cycling EASY→HARD→VERY_EASY→EASY leaves nothing to commit. With EASY saved and HARD
        // pending, the change is reported, HARD is stored and hints are reset.
        if (lastSelectMode != Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode)
        {
            Singleton<AnalyticManager>.Instance.SendOptionFirstChangeGameMode(
                    Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode, lastSelectMode, Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
            Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode = lastSelectMode;
            Singleton<HintV2Manager>.Instance.ResetHintV2ByOptionChange();
        }

        // Compares against the scheme recorded in Show, so switching away and back before closing
        // reports nothing.
        if (enterPlatformCtrl != Singleton<PlatformControllerManager>.Instance.nowControl)
        {
            Singleton<AnalyticManager>.Instance.SendOptionChangeControllerMode(Singleton<PlatformControllerManager>.Instance.nowControl);
        }
        
        // Options are saved on every close. This also persists the music, sound and language
        // changes already written into optionInfo.
        Singleton<SaveInfoManager>.Instance.SaveOptionInfo();

        // Cursor and selection are restored before the callback runs, so the caller sees the state
        // from before the panel opened.
        JoystickEnd();

        if (null != closeCallback)
        {
            closeCallback.Invoke();
        }
        End();
    }

    /// <summary>
    /// Sets both the saved language and the localization manager's current language from the
    /// clicked tile. It then relabels the difficulty and controller texts, whose strings come from
    /// the localization manager.
    /// </summary>
    void OnLanguageClick(GameObject obj)
    {
        UIOptionLanguageBase languageBase = obj.GetComponent<UIOptionLanguageBase>();
        // When the object has no UIOptionLanguageBase, an error is logged and all settings stay
        // unchanged.
        if (null == languageBase)
        {
            Debug.LogError("UIOption OnLanguageClick null");
            return;
        }

        Singleton<SaveInfoManager>.Instance.optionInfo.language = languageBase.language;
        TSSingleton<LocalizationManager>.Instance.nowLanguage = languageBase.language;
        ResetLanguageBtn();
        ResetGameMode(Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode);
        ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
    }

    /// <summary>
    /// Asks for confirmation, then calls SaveToCloud behind the connect block and shows the result
    /// as a single-note story report dialog.
    /// </summary>
    void OnCloudSaveClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }

        processing = true;

        Singleton<AnalyticManager>.Instance.SendCloudSaveBtn(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);

        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

        // The notification controller is moved to the last sibling so its confirm draws above this
        // panel. It is put back at its old index when the answer comes.
        var oldIdx = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm("UICloud_SaveMsg", ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, (bool isYes) =>
        {
            if (isYes)
            {
                // The connect block stays up until SaveToCloud calls back, and while it is up
                // OnCloseClick does nothing.
                connectBlockObj.SetActive(true);

                Singleton<SavedGamesController>.Instance.SaveToCloud((bool isSuccess) => {

                    Debug.Log("SavedGames CloudSave End: " + isSuccess);
                    connectBlockObj.SetActive(false);

                    // A single NOTE entry carries the result. Only locKey differs between success
                    // and failure.
                    var reportList = new System.Collections.Generic.List<StoryReportData>();
                    var reportData = new StoryReportData();
                    reportData.type = EnumStoryReportType.NOTE;
                    reportData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
                    reportData.dialoguer = "Ship";

                    if (isSuccess)
                    {
                        reportData.locKey = "UICloud_SaveDone";
                    }
                    else
                    {
                        reportData.locKey = "UICloud_SaveFail";
                    }

                    reportList.Add(reportData);

                    TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(reportList, true, null, EnumDialogTransferIcon.disable);
                });
            }
            // Runs for both answers, after the SaveToCloud call returns on a yes. It restores the
            // sibling order and clears processing.
            TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);
            processing = false;
        });
    }

    /// <summary>
    /// Same flow as OnCloudSaveClick, using LoadFromCloud. The difference is the report dialog's
    /// close callback.
    /// </summary>
    void OnCloudLoadClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }

        processing = true;

        Singleton<AnalyticManager>.Instance.SendCloudLoadBtn(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);

        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

        var oldIdx = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm("UICloud_LoadMsg", ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, (bool isYes) =>
        {
            if (isYes)
            {
                connectBlockObj.SetActive(true);

                Singleton<SavedGamesController>.Instance.LoadFromCloud((bool isSuccess) => {

                    Debug.Log("SavedGames CloudLoad End: " + isSuccess);
                    connectBlockObj.SetActive(false);

                    var reportList = new System.Collections.Generic.List<StoryReportData>();
                    var reportData = new StoryReportData();
                    reportData.type = EnumStoryReportType.NOTE;
                    reportData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
                    reportData.dialoguer = "Ship";

                    if (isSuccess)
                    {
                        reportData.locKey = "UICloud_LoadDone";
                    }
                    else
                    {
                        reportData.locKey = "UICloud_LoadFail";
                    }

                    reportList.Add(reportData);

                    // On success the player is sent back to the main menu once the report dialog
                    // closes. On failure the panel stays open.
                    TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(reportList, true, () =>
                    {
                        if (isSuccess)
                        {
                            TSRootBehaviour<MainController>.Instance.BackToMainMenu();
                        }
                    }, EnumDialogTransferIcon.disable);
                });
            }
            TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);
            processing = false;
        });
    }

    /// <summary>
    /// Cycles the pending mode: VERY_EASY → EASY → HARD → VERY_EASY on mouse and keyboard, and PC_2 ↔
    /// PC_3 elsewhere. An unknown value goes to EASY or PC_3.
    /// </summary>
    void OnGameModeBtnClick(GameObject obj)
    {
        // The music-on cue doubles as the click sound.
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOn);

        if (PlatformManager.nowPlatform == EnumPlatform.PC)
        {
            switch (lastSelectMode)
            {
                case EnumDifficultyMode.VERY_EASY:
                    lastSelectMode = EnumDifficultyMode.EASY;
                    break;
                case EnumDifficultyMode.EASY:
                    lastSelectMode = EnumDifficultyMode.HARD;
                    break;
                case EnumDifficultyMode.HARD:
                    lastSelectMode = EnumDifficultyMode.VERY_EASY;
                    break;
                default:
                    lastSelectMode = EnumDifficultyMode.EASY;
                    break;
            }
        }
        else
        {
            switch (lastSelectMode)
            {
                case EnumDifficultyMode.PC_2:
                    lastSelectMode = EnumDifficultyMode.PC_3;
                    break;
                case EnumDifficultyMode.PC_3:
                    lastSelectMode = EnumDifficultyMode.PC_2;
                    break;
                default:
                    lastSelectMode = EnumDifficultyMode.PC_3;
                    break;
            }
        }

        // Only relabels the button; OnCloseClick commits the new mode.
        ResetGameMode(lastSelectMode);
    }

    /// <summary>
    /// Switches to the next control scheme. A switch to JOYSTICK needs a confirm, while other
    /// schemes apply at once.
    /// </summary>
    void OnCtrlClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }

        processing = true;
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOn);

        // Moves to the next EnumPlatformControl value in declaration order and wraps past the end.
        // With two values, index 0 goes to 1, and index 1 goes to 2, which wraps to 0. If the
        // current value is not found, idx stays 0 and the value at index 1 is chosen.
        var values = Enum.GetValues(typeof(EnumPlatformControl)).Cast<EnumPlatformControl>().ToArray();
        int idx = 0;
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] == Singleton<PlatformControllerManager>.Instance.nowControl)
            {
                idx = i;
                break;
            }
        }
        idx++;
        if (idx >= values.Length)
        {
            idx = 0;
        }

        // The manager is given the current EventSystem before the scheme changes.
        Singleton<PlatformControllerManager>.Instance.eventSystem = EventSystem.current;
        Singleton<PlatformControllerManager>.Instance.nowControl = values[idx];

        if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
        {
            // Back is unhooked during the gamepad confirm so pressing back cannot close the panel
            // under the dialog. It is re-registered on either answer.
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
            // The confirm is shown one frame later through WaitForNextFrame. processing stays true
            // until it is answered, so further switches are dropped.
            StartCoroutine(TSUtil.WaitForNextFrame(() =>
            {
                var oldIdx = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm("UINotification_Confirm_Gamepad", ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, (bool isYes) =>
                {
                    Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
                    // Declining reverts to MOUSE_KEYBOARD (not to the scheme before the click) and
                    // reports the cancel. Accepting selects controllerBtn, hides the cursor now
                    // and sets cursorAct so JoystickEnd shows it again on close.
                    if (!isYes)
                    {
                        Singleton<AnalyticManager>.Instance.SendOptionSelectPadCancel();
                        Singleton<PlatformControllerManager>.Instance.nowControl = EnumPlatformControl.MOUSE_KEYBOARD;
                    }
                    else
                    {
                        Singleton<PlatformControllerManager>.Instance.SetSelectObject(controllerBtn);
                        cursorAct = true;
                        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(false);
                    }
                    TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);
                    ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
                    processing = false;
                }, false, false, 5);
            }));
        }
        else
        {
            // cursorAct is cleared, so JoystickEnd passes false to SetCursorActive when the panel
            // closes.
            ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
            cursorAct = false;
            processing = false;
        }
    }
}
