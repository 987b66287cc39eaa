// The option screens under UIRootController in scene 0: the options screen, made on demand from optionPrefab (its buttons
// with the labels and on/off marks they show, the language buttons, the cloud group); what it holds beyond what
// SceneKit.Wire makes of its fields.
using SolvoVik.Utilities.Localization;
using UnityEngine;
using UnityEngine.UI;

public static class OptionUI
{
  public static void Build(UIRootController root)
  {
    root.optionPrefab = SceneKit.Prefab("option", BuildOption).GetComponent<UIOptionController>();
  }

  static void BuildOption(GameObject option)
  {
    var ctrl = option.AddComponent<UIOptionController>();
    MenuUI.Label(SceneKit.Make("title", option.transform), "OPTIONS");
    ctrl.closeBtn = Labeled("closeBtn", option.transform, "CLOSE");

    ctrl.musicBtn = Labeled("musicBtn", option.transform, "MUSIC");
    ctrl.musicOnObj = Labeled("musicOnObj", ctrl.musicBtn.transform, "ON");
    ctrl.musicOffObj = Labeled("musicOffObj", ctrl.musicBtn.transform, "OFF");
    ctrl.soundBtn = Labeled("soundBtn", option.transform, "SOUND");
    ctrl.soundOnObj = Labeled("soundOnObj", ctrl.soundBtn.transform, "ON");
    ctrl.soundOffObj = Labeled("soundOffObj", ctrl.soundBtn.transform, "OFF");

    ctrl.gameModeBtn = Labeled("gameModeBtn", option.transform, "DIFFICULTY");
    ctrl.gameModeText = SceneKit.Make("gameModeText", ctrl.gameModeBtn.transform, typeof(Text)).GetComponent<Text>();
    ctrl.controllerBtn = Labeled("controllerBtn", option.transform, "CONTROLS");
    ctrl.controllerText = SceneKit.Make("controllerText", ctrl.controllerBtn.transform, typeof(Text)).GetComponent<Text>();

    // The language buttons, each with the language it picks, named in that language.
    ctrl.languageGroupRight = Labeled("languageGroupRight", option.transform, "LANGUAGE");
    EnumLanguage[] languages = { EnumLanguage.EN, EnumLanguage.CHT, EnumLanguage.CHS, EnumLanguage.JP, EnumLanguage.KR };
    string[] names = { "English", "繁體中文", "简体中文", "日本語", "한국어" };
    ctrl.languageBtns = new GameObject[languages.Length];
    for (int i = 0; i < languages.Length; i++)
    {
      UIOptionLanguageBase button = SceneKit.Make<UIOptionLanguageBase>(languages[i].ToString(), ctrl.languageGroupRight.transform);
      button.language = languages[i];
      button.title.text = names[i];
      ctrl.languageBtns[i] = button.gameObject;
    }
    ctrl.onLangFrameColor = ctrl.onLangBgColor = ctrl.onLangTabColor = ctrl.onLangTitleColor = Color.white;
    ctrl.offLangFrameColor = ctrl.offLangBgColor = ctrl.offLangTabColor = ctrl.offLangTitleColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    ctrl.cloudGroupObj = SceneKit.Make("cloudGroupObj", option.transform);
    ctrl.cloudSaveBtn = Labeled("cloudSaveBtn", ctrl.cloudGroupObj.transform, "CLOUD SAVE");
    ctrl.cloudLoadBtn = Labeled("cloudLoadBtn", ctrl.cloudGroupObj.transform, "CLOUD LOAD");
    // The block over the screen while a cloud save or load runs.
    ctrl.connectBlockObj = Labeled("connectBlockObj", option.transform, "CONNECTING...");
    SceneKit.Wire(ctrl);
  }

  /// <summary>An object under parent showing a fixed label.</summary>
  static GameObject Labeled(string name, Transform parent, string text)
  {
    GameObject go = SceneKit.Make(name, parent);
    MenuUI.Label(go, text);
    return go;
  }
}
