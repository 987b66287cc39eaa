// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class SRResources {
  public static class Fonts {
    public static TypeSafe.Resource<Font> Envy_Coder_Pro;
    public static TypeSafe.Resource<Font> NotoSansJP_Regular;
    public static TypeSafe.Resource<Font> NotoSansKR_Regular;
    public static TypeSafe.Resource<Font> NotoSansSC_Regular;
    public static TypeSafe.Resource<Font> NotoSansTC_Regular;
    public static void UnloadAll() { throw new System.NotImplementedException(); }
  }
  public static class Prefabs {
    public static TypeSafe.Resource<GameObject> MyGamez;
  }
  public static class UIModeIcons {
    public static TypeSafe.Resource<Texture2D> UI_Mode_IconBook;
    public static TypeSafe.Resource<Texture2D> UI_Mode_IconKeys;
    public static TypeSafe.Resource<Texture2D> UI_Mode_IconPad;
    public static TypeSafe.Resource<Texture2D> UI_Mode_IconPc;
    public static TypeSafe.Resource<Texture2D> UI_Mode_IconStar;
    public static TypeSafe.Resource<Texture2D> UI_PostMode_IconFree;
    public static TypeSafe.Resource<Texture2D> UI_PostMode_IconNormal;
  }
}
