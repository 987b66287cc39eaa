// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAPProduct {
  public IAPProduct(string p0, string p1, string p2, string p3, string p4) { }
  public IAPProduct() { }
  public string currencyCode;
  public string price;
  public string productId;
}
