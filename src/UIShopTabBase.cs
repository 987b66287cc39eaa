// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopTabBase : UnityEngine.MonoBehaviour {
  public EnumShopTab theTab;
  public void Init(EnumShopTab p0, Action<UIShopTabBase> p1) { throw new System.NotImplementedException(); }
  public void SetSelect(EnumShopTab p0) { throw new System.NotImplementedException(); }
}
