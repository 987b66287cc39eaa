// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIModeBtnBase {
  public class Setting {
    public TypeSafe.Resource<Texture2D> UiTexture;
    public int Mode;
    public string DescriptionLocalKey;
    public string TitleLocalKey;
  }
}
