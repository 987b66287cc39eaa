using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A choice between modes (difficulty, story ending or free play, controller): a title, a note
/// and one button a mode. The pick is passed back as the button's Mode.
/// </summary>
public class UIModeController : MonoBehaviour
{
    public class Setting
    {
        public string TitleLocalKey;
        public string NoteLocalKey;
        public List<UIModeBtnBase.Setting> ButtonSettings = new List<UIModeBtnBase.Setting>();
        /// <summary>
        /// Asked before a pick is taken; answering false keeps the screen open.
        /// </summary>
        public Action<int, Action<bool>> onPreModeCheck;
    }

    public Text titleText;
    public Text noteText;
    public UIModeBtnBase[] modeBtns;

    Setting setting;
    Action<int> selectCallback;

    void Awake()
    {
        for (int i = 0; i < modeBtns.Length; i++)
        {
            EventTriggerListener.Get(modeBtns[i].gameObject).onClick = OnModeClick;
            EventTriggerListener.Get(modeBtns[i].gameObject).onSubmit = OnModeClick;
        }
    }

    /// <summary>
    /// Shows a button for each of the setting's modes, in order, and hides the rest.
    /// </summary>
    public void Show(Setting setting, Action<int> callback)
    {
        this.setting = setting;
        selectCallback = callback;
        gameObject.SetActive(true);
        titleText.text = LocalizationManager.Instance.GetLocalizationString(setting.TitleLocalKey);
        noteText.text = LocalizationManager.Instance.GetLocalizationString(setting.NoteLocalKey);
        for (int i = 0; i < modeBtns.Length; i++)
        {
            bool isUsed = i < setting.ButtonSettings.Count;
            modeBtns[i].gameObject.SetActive(isUsed);
            if (isUsed)
            {
                modeBtns[i].Init(setting.ButtonSettings[i]);
            }
        }
        PlatformControllerManager.Instance.SetSelectObject(modeBtns[0].gameObject);
    }

    void OnModeClick(GameObject obj)
    {
        int mode = obj.GetComponent<UIModeBtnBase>().mode;
        if (null == setting.onPreModeCheck)
        {
            Select(mode);
            return;
        }
        setting.onPreModeCheck(mode, (isOk) =>
        {
            if (isOk)
            {
                Select(mode);
            }
        });
    }

    void Select(int mode)
    {
        gameObject.SetActive(false);
        if (null != selectCallback)
        {
            selectCallback(mode);
        }
    }
}
