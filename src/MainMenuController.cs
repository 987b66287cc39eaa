/*
 * Drives the main menu panel. Show sets which buttons and labels are visible for a new or
 * continued game and stores the play callback. The click and submit handlers wired in Awake play
 * sounds, send analytics, and open confirm dialogs or other screens. A shared buttonClicking flag
 * lets only one action run at a time, so a second click, submit, Android back press or platform
 * quit is ignored until the current action finishes or its dialog closes. Restart wipes
 * PlayerPrefs and rebuilds the saved data before returning to the main menu.
 */
#define DEF_DISABLE_DEBUGLOG
#define ENABLE_SOCIAL

using UnityEngine;
using SolvoVik.Utilities;
using System;
using UnityEngine.UI;


public class MainMenuController : MonoBehaviour
{
    #region - Variable -
    [SerializeField]
    public GameObject playBtn = null;
    [SerializeField]
    public GameObject playText = null;
    [SerializeField]
    public GameObject continueText = null;
    [SerializeField]
    public GameObject restartBtn = null;
    [SerializeField]
    public GameObject talkBtn;
    [SerializeField]
    public GameObject merchRoot;
    [SerializeField]
    public GameObject merchBtn;
#endregion

#region - Logo -
    [SerializeField]
    public Image logoImg = null;
    [SerializeField]
    public Sprite logoCn = null;
    #endregion





#region -  Callback -
    private Action playCallback;
#endregion

#region UI Element
    [SerializeField]
    public Text versionText = null;
    #endregion

    /// <summary>
    /// Guard shared by all handlers. It is set while an action runs and cleared by Show, by the
    /// dialog or talk callbacks, or at the end of the merch handler.
    /// </summary>
    private bool buttonClicking;

    void Awake()
    {
        // Each button gets the same handler for pointer clicks and for submit, so a controller or
        // keyboard confirm acts like a click.
        EventTriggerListener.Get(playBtn).onClick = OnPlayBtnClick;
        EventTriggerListener.Get(restartBtn).onClick = OnRestartBtnClick;
        EventTriggerListener.Get(talkBtn).onClick = OnTalkBtnClick;
        EventTriggerListener.Get(merchBtn).onClick = OnMerchBtnClick;

        EventTriggerListener.Get(playBtn).onSubmit = OnPlayBtnClick;
        EventTriggerListener.Get(restartBtn).onSubmit = OnRestartBtnClick;
        EventTriggerListener.Get(talkBtn).onSubmit = OnTalkBtnClick;
        EventTriggerListener.Get(merchBtn).onSubmit = OnMerchBtnClick;
    }
    void OnEnable()
    {
        PlatformControllerManager.Instance.onQuit += OnQuitGame;
    }

    void OnDisable()
    {
        // Unsubscribes only when PlatformControllerManager.applicationIsInstance is true, so
        // Instance is not touched otherwise, while OnEnable subscribes unconditionally.
        if (PlatformControllerManager.applicationIsInstance)
            PlatformControllerManager.Instance.onQuit -= OnQuitGame;
    }

    void OnQuitGame(bool isDown)
    {
        if (buttonClicking)
            return;
        QuitGame();
    }

    void Update()
    {
        if (buttonClicking)
            return;
        // The Android back button goes through the same quit confirmation as the platform quit
        // event.
        if (PlatformControllerManager.Instance.AndroidBackBtnDown())
            QuitGame();
    }

    public void Show(bool isNewGame, Action setPlayCallback)
    {
        PlatformControllerManager.Instance.SetSelectObject(playBtn);
        // Clears the guard, which OnPlayBtnClick leaves set, so the menu accepts input again each
        // time it is shown.
        buttonClicking = false;

        gameObject.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());

        // A new game shows the play label and hides restart; a saved game shows continue and the
        // restart button instead.
        playText.SetActive(isNewGame);
        continueText.SetActive(!isNewGame);
        restartBtn.SetActive(!isNewGame);
        talkBtn.SetActive(SaveInfoManager.Instance.playerInfo.isFoundEarth);

        this.playCallback = setPlayCallback;

        AnalyticManager.Instance.SendMainMenuEnter();

        merchRoot.SetActive(false);

        //version
        versionText.text = string.Format("v{0}", SolvoVik.Utilities.Tools.CurrentVersion.bundleVersion);
        var ga = GameAnalyticsSDK.GameAnalytics.SettingsGA;
        int nowPlatform = -1;

        // The index ends up as 2 - 1 = 1, so with fewer than two ga.Build entries the method logs
        // an error and returns before logging the GameAnalytics build.
        nowPlatform = 2;
        nowPlatform--;

        if (nowPlatform < 0 || nowPlatform >= ga.Build.Length)
        {
            Debug.LogError("MainMenu Get GA Version nowPlatform ERROR: " + nowPlatform);
            return;
        }
        Debug.Log(string.Format("GameAnalytis v{0}", ga.Build[nowPlatform])); 
    }

    public void Free()
    {
        Destroy(gameObject);
    }

#region Button Click
    void OnPlayBtnClick(GameObject obj)
    {
        if (buttonClicking)
            return;

        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnPlay);
        SaveInfoManager.Instance.RestoreMemory();

        if(SaveInfoManager.Instance.playerInfo.isFoundEarth)
        AnalyticManager.Instance.SendGoogleEvent_EndMenuContinue();
        // Menu selectables are made non-interactive and the guard is not cleared here; it stays
        // set until Show runs again.
        PlatformControllerManager.Instance.SetSelectTableInteractable(gameObject, false);

        buttonClicking = true;

        if (playCallback != null)
            playCallback();
    }

    void OnRestartBtnClick(GameObject obj)
    {
        if (buttonClicking)
            return;

        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnReset);

        buttonClicking = true;
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm("UINotification_Confirm_Restart", ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            (isYes) => {

                if (isYes)
                {
                    AnalyticManager.Instance.SendRestartYes();
                    // Both info objects are read before PlayerPrefs.DeleteAll, so the in-memory
                    // instances survive the wipe and can be reset and written back.
                    var playerInfo = SaveInfoManager.Instance.playerInfo;
                    var optionInfo = SaveInfoManager.Instance.optionInfo;

                    PlayerPrefs.DeleteAll();

                    if (optionInfo != null)
                    {
                        // Difficulty is reset to NONE and the option info is saved again, then the
                        // player info is reinitialized in place and saved.
                        optionInfo.difficultyMode = EnumDifficultyMode.NONE;
                        SaveInfoManager.Instance.SaveOptionInfo();
                    }
                    if (playerInfo != null)
                    {
                        SaveInfoManager.Instance.InitPlayerInfo(playerInfo);
                        SaveInfoManager.Instance.SaveGame();
                    }

                    // After the wipe, the device id is restored and hint, social and analytic data
                    // are reinitialized or saved before the menu is rebuilt.
                    SaveInfoManager.Instance.RestoreDeviceId();
                    HintV2Manager.Instance.InitHintV2Info();
                    SocialController.Instance.InitSocialInfo();
                    AnalyticManager.Instance.SaveAnalyticInfo();

                    MainController.Instance.BackToMainMenu();
                    buttonClicking = false;
                }
                else
                {
                    // Cancelling clears the guard after 0.1 seconds rather than at once.
                    StartCoroutine(TSUtil.WaitForSeconds(0.1f, delegate
                    {
                        buttonClicking = false;
                    }));
                }
            }, false);
    }

    private void QuitGame()
    {
        if (buttonClicking)
            return;

        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);

        buttonClicking = true;

        // Yes quits the application; no clears the guard after 0.1 seconds, which makes the menu
        // usable again.
        Action<bool> isConfirmCB = delegate (bool isYes)
        {
            if (isYes)
            {
                //QUIT GAME
                Application.Quit();
            }
            else
            {
                StartCoroutine(TSUtil.WaitForSeconds(0.1f, delegate {
                    buttonClicking = false;
                }));
            }
        };

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm(ConstValue.LOCKEY_EXITGAME, ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, isConfirmCB);
    }

    void OnTalkBtnClick(GameObject obj)
    {
        //Talk
        if (buttonClicking)
            return;
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnPlay);

        AnalyticManager.Instance.SendMainMenu_Talk();
        AnalyticManager.Instance.SendGoogleEvent_EndBonus();


        buttonClicking = true;

        // BGM is muted and menu selectables are disabled while the talk screen is open; its close
        // callback restores both and clears the guard after 0.1 seconds.
        TSRootBehaviour<AudioController>.Instance.MuteBGM();

        PlatformControllerManager.Instance.SetSelectTableInteractable(gameObject, false);

        UITalkController.instance.Show(()=> {
            PlatformControllerManager.Instance.SetSelectTableInteractable(gameObject, true);
            TSRootBehaviour<AudioController>.Instance.PlayMainMenuBGM();
            StartCoroutine(TSUtil.WaitForSeconds(0.1f, delegate {
                buttonClicking = false;
            }));
        });
    }

    void OnMerchBtnClick(GameObject obj)
    {
        if (buttonClicking)
            return;
        buttonClicking = true;

        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);

        AnalyticManager.Instance.SendMainMenu_Merch();

        Application.OpenURL(ConstValue.MERCH_LINK);

        // The guard is cleared right after opening the URL, with no dialog or delay in between.
        buttonClicking = false;
    }
#endregion
}
