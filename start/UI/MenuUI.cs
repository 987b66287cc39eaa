// The main menu's screens under UIRootController in scene 0: headphones, the main menu, the language select, the mode
// choice, the loader and the notifications; what they hold beyond what SceneKit.Wire makes of their fields.
using System;
using SolvoVik.Utilities.Localization;
using UnityEngine;
using UnityEngine.UI;

public static class MenuUI
{
  public static void Build(UIRootController root)
  {
    var headphones = SceneKit.Make("headphones", root.transform, typeof(CanvasGroup), typeof(UIHeadphonesController));
    root.headphonesCtrl = headphones.GetComponent<UIHeadphonesController>();
    root.headphonesCtrl.canvasGroup = headphones.GetComponent<CanvasGroup>();

    root.mainMenuController = SceneKit.Make<MainMenuController>("mainMenu", root.transform);
    Label(root.mainMenuController.playText, "PLAY");
    Label(root.mainMenuController.continueText, "CONTINUE");
    root.mainMenuController.merchBtn.transform.SetParent(root.mainMenuController.merchRoot.transform, false);
    // The talk screen waits in the main menu, hidden once the menu first wakes, until the talk button shows it.
    SceneKit.Make<UITalkController>("talk", root.mainMenuController.transform);

    root.languageCtrl = SceneKit.Make<UILanguageController>("language", root.transform);
    EnumLanguage[] languages = { EnumLanguage.EN, EnumLanguage.CHT, EnumLanguage.CHS, EnumLanguage.JP, EnumLanguage.KR };
    string[] names = { "English", "繁體中文", "简体中文", "日本語", "한국어" };
    root.languageCtrl.languageBtns = new GameObject[languages.Length];
    for (int i = 0; i < languages.Length; i++)
    {
      UIOptionLanguageBase button = SceneKit.Make<UIOptionLanguageBase>(languages[i].ToString(), root.languageCtrl.transform);
      button.language = languages[i];
      button.title.text = names[i];
      root.languageCtrl.languageBtns[i] = button.gameObject;
    }

    root.modeController = SceneKit.Make<UIModeController>("mode", root.transform);
    root.modeController.modeBtns = new UIModeBtnBase[3];
    for (int i = 0; i < root.modeController.modeBtns.Length; i++)
    {
      root.modeController.modeBtns[i] = SceneKit.Make<UIModeBtnBase>("mode" + (i + 1), root.modeController.transform);
    }

    var loader = SceneKit.Make("loader", root.transform, typeof(CanvasGroup), typeof(UILoaderController));
    root.loaderCtrl = loader.GetComponent<UILoaderController>();
    root.loaderCtrl.canvasGroup = loader.GetComponent<CanvasGroup>();
    SceneKit.Wire(root.loaderCtrl);

    root.selectPrefab = SceneKit.Prefab<UISelectController>("select");

    UINotificationController n = SceneKit.Make<UINotificationController>("notification", root.transform);
    SceneKit.Nest(n.notificationObj, n.notificationAvatarImg, n.notificationAvatarName, n.notificationMsgText);
    SceneKit.Nest(n.confirmObj, n.confirmAvatarImg, n.confirmAvatarName, n.confirmMsgText, n.confirmBtnNo, n.confirmBtnYes, n.confirmTutorial);
    SceneKit.Nest(n.confirmNameObj, n.confirmNameAvatarImg, n.confirmNameAvatarName, n.confirmNameMsgText, n.confirmName,
      n.confirmNameBtnNo, n.confirmNameBtnYes);
    SceneKit.Nest(n.confirmInputObj, n.confirmInputAvatarImg, n.confirmInputAvatarName, n.confirmInputBtnNo, n.confirmInputBtnYes,
      n.confirmInputText, n.confirmInputValue);
    root.notificationCtrl = n;
  }

  /// <summary>A fixed label on an object, in the font of the language shown.</summary>
  public static void Label(GameObject target, string text)
  {
    target.AddComponent<Text>().text = text;
    target.AddComponent<LocalizationTextUpdater>();
  }
}
