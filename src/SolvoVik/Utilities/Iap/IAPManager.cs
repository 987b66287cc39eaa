// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Iap {
  public class IAPManager : Singleton<IAPManager> {
    public List<IAPProduct> products = new List<IAPProduct>();
    public void InitIAP(string p0) { throw new System.NotImplementedException(); }
    public void PurchaseNonConsumableProduct(string p0, Action<bool, string> p1) { throw new System.NotImplementedException(); }
    public void RequestProductData(string[] p0, string[] p1, Action<List<IAPProduct>> p2) { throw new System.NotImplementedException(); }
  }
}
