// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIModeController : UnityEngine.MonoBehaviour {
  public void Show(UIModeController.Setting p0, Action<int> p1) { throw new System.NotImplementedException(); }
  public class Setting {
    public Action<int, Action<bool>> onPreModeCheck;
    public List<UIModeBtnBase.Setting> ButtonSettings = new List<UIModeBtnBase.Setting>();
    public string NoteLocalKey;
    public string TitleLocalKey;
  }
}
