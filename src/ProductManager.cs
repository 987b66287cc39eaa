// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class ProductManager {
  public static bool AddProductByGoogleData(string p0) { throw new System.NotImplementedException(); }
  public static bool GetEnumProductByString(string p0, out EnumProduct p1) { throw new System.NotImplementedException(); }
  public static void CheckRestoreIAP() { throw new System.NotImplementedException(); }
  public static void SaveProductByProductName(string p0) { throw new System.NotImplementedException(); }
  public static void SendRedeemCode(string p0, Action<RedeemResult> p1, Action p2) { throw new System.NotImplementedException(); }
}
