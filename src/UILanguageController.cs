using System;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// The language select of a new game: one button a language, each with the language it picks.
/// </summary>
public class UILanguageController : MonoBehaviour
{
    public GameObject[] languageBtns;

    Action closeCallback;

    void Awake()
    {
        for (int i = 0; i < languageBtns.Length; i++)
        {
            EventTriggerListener.Get(languageBtns[i]).onClick = OnLanguageClick;
            EventTriggerListener.Get(languageBtns[i]).onSubmit = OnLanguageClick;
        }
    }

    public void Show(Action callback)
    {
        closeCallback = callback;
        gameObject.SetActive(true);
        PlatformControllerManager.Instance.SetSelectObject(languageBtns[0]);
    }

    /// <summary>
    /// The picked language is kept in the options and shown at once; the screen then closes.
    /// </summary>
    void OnLanguageClick(GameObject obj)
    {
        UIOptionLanguageBase button = obj.GetComponent<UIOptionLanguageBase>();
        SaveInfoManager.Instance.optionInfo.language = button.language;
        LocalizationManager.Instance.nowLanguage = button.language;
        SaveInfoManager.Instance.SaveOptionInfo();
        gameObject.SetActive(false);
        if (null != closeCallback)
        {
            closeCallback();
        }
    }
}
