// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MySDKCaller {
  public class Billing {
    public static MySDKCaller.Billing Instance;
    public int IsMusicEnabled() { throw new System.NotImplementedException(); }
    public string GetPriceForBillingIndex(string p0) { throw new System.NotImplementedException(); }
    public void DoBilling(string p0, string p1, string p2) { throw new System.NotImplementedException(); }
    public void Exit(string p0, string p1) { throw new System.NotImplementedException(); }
    public void InitializeApp() { throw new System.NotImplementedException(); }
    public void OnPause() { throw new System.NotImplementedException(); }
    public void OnResume() { throw new System.NotImplementedException(); }
    public void ShowMoreGames() { throw new System.NotImplementedException(); }
  }
}
