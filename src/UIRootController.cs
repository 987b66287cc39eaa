using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;

/// <summary>
/// The root of the UI: it holds every screen, so the game reaches them through Instance. Screens
/// that destroy themselves when they close (the shop, options, paywall, episode packs, select and
/// the full notification) are made anew from their prefab whenever they are asked for again.
/// </summary>
public class UIRootController : TSRootBehaviour<UIRootController>
{
    [Header("Main Menu")]
    public UIHeadphonesController headphonesCtrl;
    public MainMenuController mainMenuController;
    public UILanguageController languageCtrl;
    public UIModeController modeController;
    public UILoaderController loaderCtrl;

    [Header("Game")]
    public UIRoomHUDController roomHUDCtrl;
    public UIHUDController spaceHUDCtrl;
    public UIStoryDialogController storyDialogCtrl;
    public UIAboutUsController aboutUsCtrl;
    public UIDatabaseController databaseCtrl;
    public UIMissionDialogController missionDialogCtrl;
    public UIUnlockController unlockCtrl;
    public ObjectPool uiLockPool;

    [Header("Notification")]
    public UINotificationController notificationCtrl;

    [Header("Made On Demand")]
    public UINotificationFullController notificationFullPrefab;
    public UISelectController selectPrefab;
    public UIShopController shopPrefab;
    public UIOptionController optionPrefab;
    public UIPaywallController paywallPrefab;
    public UIExtendPacksController extendPackPrefab;

    [Header("Space Dialogue")]
    public Text spaceDialogueText;

    [Header("Fade")]
    public CanvasGroup fadeGroup;
    public Image fadeImg;

    /// <summary>
    /// Characters per line of story text in languages written with spaces between words.
    /// </summary>
    public int charOfLine = 40;

    /// <summary>
    /// Ids of the missions the player has completed, read from the save as it loads; the episode
    /// packs' conditions are checked against it.
    /// </summary>
    [HideInInspector]
    public List<string> missionList = new List<string>();

    UINotificationFullController notificationFullInstance;
    UISelectController selectInstance;
    UIShopController shopInstance;
    UIOptionController optionInstance;
    UIPaywallController paywallInstance;
    UIExtendPacksController extendPackInstance;
    Coroutine fadeRoutine;
    Coroutine spaceDialogueRoutine;

    public UINotificationFullController notificationFullCtrl { get { return Spawn(ref notificationFullInstance, notificationFullPrefab); } }
    public UISelectController selectCtrl { get { return Spawn(ref selectInstance, selectPrefab); } }
    public UIShopController shopCtrl { get { return Spawn(ref shopInstance, shopPrefab); } }
    public UIOptionController optionCtrl { get { return Spawn(ref optionInstance, optionPrefab); } }
    public UIPaywallController paywallCtrl { get { return Spawn(ref paywallInstance, paywallPrefab); } }
    public UIExtendPacksController extendPackCtrl { get { return Spawn(ref extendPackInstance, extendPackPrefab); } }

    /// <summary>
    /// The screen's live instance, or a new, inactive one from its prefab when it has none.
    /// </summary>
    T Spawn<T>(ref T instance, T prefab) where T : Component
    {
        if (null == instance)
        {
            instance = Instantiate(prefab, transform, false);
            instance.name = prefab.name;
            instance.gameObject.SetActive(false);
        }
        return instance;
    }

    /// <summary>
    /// Ends the main menu: the menu itself and the screens of the new-game path go away.
    /// </summary>
    public void MainMenuEnd()
    {
        if (null != mainMenuController)
        {
            mainMenuController.Free();
        }
        if (null != languageCtrl)
        {
            languageCtrl.gameObject.SetActive(false);
        }
        if (null != modeController)
        {
            modeController.gameObject.SetActive(false);
        }
    }

    public void ShowRoomHUD(bool isShow, bool haveNewColle, bool btnSpaceShowNew)
    {
        roomHUDCtrl.Show(isShow, haveNewColle, btnSpaceShowNew);
    }

    public void ShowStoryReportDialog(List<StoryReportData> datas, bool enableEntry, Action callback, EnumDialogTransferIcon transferIcon)
    {
        storyDialogCtrl.Show(datas, enableEntry, transferIcon, callback);
    }

    /// <summary>
    /// Shows the story rows over the space HUD, each as "speaker: text", for showTime seconds of
    /// real time; a new dialogue replaces the one showing.
    /// </summary>
    public void ShowSpaceDiaglogueRealTime(List<StoryReportData> datas, float showTime)
    {
        ShowOffSpaceDialogueRealTime();
        string[] lines = new string[datas.Count];
        for (int i = 0; i < datas.Count; i++)
        {
            lines[i] = string.Format("{0}: {1}", (ConstValue.LOCKEY_AVATAR + datas[i].dialoguer).ToLocalText(), datas[i].locKey.ToLocalText());
        }
        spaceDialogueText.text = string.Join("\n", lines);
        spaceDialogueText.gameObject.SetActive(true);
        spaceDialogueRoutine = StartCoroutine(HideSpaceDialogue(showTime));
    }

    public void ShowOffSpaceDialogueRealTime()
    {
        if (null != spaceDialogueRoutine)
        {
            StopCoroutine(spaceDialogueRoutine);
            spaceDialogueRoutine = null;
        }
        spaceDialogueText.gameObject.SetActive(false);
    }

    IEnumerator HideSpaceDialogue(float showTime)
    {
        for (float time = 0f; time < showTime; time += Time.unscaledDeltaTime)
        {
            yield return null;
        }
        spaceDialogueRoutine = null;
        spaceDialogueText.gameObject.SetActive(false);
    }

    public void FadeToBlack(bool isFadeIn, float duration, Action callback, bool ignoreTimeScale)
    {
        FadeToColor(Color.black, isFadeIn, duration, callback, ignoreTimeScale);
    }

    /// <summary>
    /// Fading in covers the screen with the color over duration; fading out uncovers it. The
    /// callback runs once the fade is done; a new fade replaces one that is still running.
    /// </summary>
    public void FadeToColor(Color color, bool isFadeIn, float duration, Action callback, bool ignoreTimeScale)
    {
        if (null != fadeRoutine)
        {
            StopCoroutine(fadeRoutine);
        }
        fadeImg.color = color;
        fadeGroup.gameObject.SetActive(true);
        fadeRoutine = StartCoroutine(Fade(isFadeIn ? 1f : 0f, duration, callback, ignoreTimeScale));
    }

    IEnumerator Fade(float targetAlpha, float duration, Action callback, bool ignoreTimeScale)
    {
        float startAlpha = fadeGroup.alpha;
        for (float time = 0f; time < duration; time += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime)
        {
            fadeGroup.alpha = Mathf.Lerp(startAlpha, targetAlpha, time / duration);
            yield return null;
        }
        fadeGroup.alpha = targetAlpha;
        // The cover stops taking clicks once it is clear.
        fadeGroup.gameObject.SetActive(targetAlpha > 0f);
        fadeRoutine = null;
        if (null != callback)
        {
            callback();
        }
    }
}
