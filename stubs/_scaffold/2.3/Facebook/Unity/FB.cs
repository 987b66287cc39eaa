// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Facebook.Unity {
  public static class FB {
    public static bool IsInitialized;
    public static void ActivateApp() { throw new System.NotImplementedException(); }
    public static void Init(Facebook.Unity.InitDelegate p0 = default, Facebook.Unity.HideUnityDelegate p1 = default, string p2 = default) { throw new System.NotImplementedException(); }
    public static void LogAppEvent(string p0, float? p1 = default, Dictionary<string, object> p2 = default) { throw new System.NotImplementedException(); }
  }
}
