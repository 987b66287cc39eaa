// Billing stand-in: Google Play billing, the store behind IAPManager on the Android build: it lists no product and this account owns none (a restore finds nothing); a purchase fails unpaid unless a test's own call sets approvePurchasesForTests.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GooglePlayBilling
{
  /// <summary>Set only by a test's own call: purchases succeed.</summary>
  internal static bool approvePurchasesForTests;

  static bool setUp;

  /// <summary>A product as the store lists it.</summary>
  public class SkuDetails
  {
    public string productId;
    public string title;
    public string price;
    public string description;
    public string priceCurrencyCode;
  }

  /// <summary>Connects to the store with the app's licence key; queries and purchases fail before this.</summary>
  public static void Init(string publicKey)
  {
    setUp = true;
    Debug.Log("[GooglePlayBilling] set up");
  }

  /// <summary>Answers (success, the listed products among skus, the skus this account owns).</summary>
  public static void QueryInventory(string[] skus, Action<bool, List<SkuDetails>, List<string>> callback)
  {
    if (!setUp)
    {
      Debug.Log("[GooglePlayBilling] query refused: billing is not set up");
      callback(false, null, null);
      return;
    }
    callback(true, new List<SkuDetails>(), new List<string>());
  }

  /// <summary>Answers (bought, error text).</summary>
  public static void Purchase(string sku, Action<bool, string> callback)
  {
    if (!setUp)
    {
      callback(false, "Billing is not set up");
      return;
    }
    Debug.Log("[GooglePlayBilling] purchase " + sku + ": " + (approvePurchasesForTests ? "bought" : "not paid"));
    if (approvePurchasesForTests) callback(true, string.Empty);
    else callback(false, "Purchase not paid");
  }
}
