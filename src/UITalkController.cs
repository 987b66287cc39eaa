using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The talk on the main menu once Earth is found: the hero and Lisa talk (the stories
/// ConstValue.FREEMODE_HEROTALK then FREEMODE_HEROINETALK), one line a click. After the last line,
/// or on close or back, the screen hides and hands back to the menu.
/// </summary>
public class UITalkController : MonoBehaviour
{
    /// <summary>
    /// Set when the screen wakes with the main menu, so the menu reaches it while it is hidden.
    /// </summary>
    public static UITalkController instance;

    public GameObject nextBtn;
    public GameObject closeBtn;
    public Text avatarName;
    public Text msgText;

    List<StoryReportData> talkDatas = new List<StoryReportData>();
    int nowIdx;
    Action closeCallback;

    void Awake()
    {
        instance = this;
        EventTriggerListener.Get(nextBtn).onClick = OnNextClick;
        EventTriggerListener.Get(closeBtn).onClick = OnCloseClick;
        EventTriggerListener.Get(nextBtn).onSubmit = OnNextClick;
        EventTriggerListener.Get(closeBtn).onSubmit = OnCloseClick;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The Android back key closes the talk like the close button.
    /// </summary>
    void Update()
    {
        if (Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
        {
            OnCloseClick(closeBtn);
        }
    }

    public void Show(Action callback)
    {
        closeCallback = callback;
        talkDatas.Clear();
        talkDatas.AddRange(Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(ConstValue.FREEMODE_HEROTALK));
        talkDatas.AddRange(Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(ConstValue.FREEMODE_HEROINETALK));
        nowIdx = 0;

        gameObject.SetActive(true);
        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(nextBtn);
        ShowMsg();
    }

    void ShowMsg()
    {
        if (nowIdx >= talkDatas.Count)
        {
            OnCloseClick(closeBtn);
            return;
        }
        StoryReportData data = talkDatas[nowIdx];
        avatarName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_AVATAR + data.dialoguer);
        msgText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(data.locKey);
        nowIdx++;
    }

    void OnBack(bool isDown)
    {
        OnCloseClick(closeBtn);
    }

    void OnNextClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Dialogue_Next);
        ShowMsg();
    }

    void OnCloseClick(GameObject obj)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
        gameObject.SetActive(false);
        if (null != closeCallback)
        {
            closeCallback();
        }
    }
}
