// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResourceManager : SolvoVik.Utilities.Singleton<ResourceManager> {
  public GameObject GetCutscene(string p0) { throw new System.NotImplementedException(); }
  public GameObject GetSpaceStar(string p0) { throw new System.NotImplementedException(); }
  public Sprite GetAvatarImg(string p0) { throw new System.NotImplementedException(); }
  public Sprite GetIAPItemImg(string p0) { throw new System.NotImplementedException(); }
  public Sprite GetItemImg(string p0) { throw new System.NotImplementedException(); }
}
