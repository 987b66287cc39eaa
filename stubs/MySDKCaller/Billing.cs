// Stand-in for the MyGamez SDK's Billing: answers unpaid: no prices, and every purchase fails (its result "0" goes to the named object's callback); only a test's own switch makes a purchase succeed ("1").
using UnityEngine;

namespace MySDKCaller
{
  public enum SettingsState
  {
    DISABLED,
    ENABLED,
    NO_INPUT
  }

  public class Billing
  {
    /// <summary>Set only by a test's own call: purchases succeed.</summary>
    internal static bool approvePurchasesForTests;

    static readonly Billing instance = new Billing();

    public static Billing Instance { get { return instance; } }

    public void InitializeApp() { Debug.Log("[MySDK] InitializeApp"); }

    public void OnPause() { }

    public void OnResume() { }

    /// <summary>No store answers here, so no product has a price.</summary>
    public string GetPriceForBillingIndex(string billingIndex) { return string.Empty; }

    /// <summary>As the SDK does, the result goes to a method of the named object: "1" bought, "0" not.</summary>
    public void DoBilling(string billingIndex, string gameObjectName, string callbackMethod)
    {
      string result = approvePurchasesForTests ? "1" : "0";
      Debug.Log("[MySDK] DoBilling " + billingIndex + ": " + (approvePurchasesForTests ? "bought" : "refused"));
      GameObject target = GameObject.Find(gameObjectName);
      if (target == null) return;
      foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) script.SendMessageNow(callbackMethod, result);
    }

    public void ShowMoreGames() { Debug.Log("[MySDK] ShowMoreGames"); }

    /// <summary>Nobody has chosen a sound setting in the SDK.</summary>
    public int IsMusicEnabled() { return (int)SettingsState.NO_INPUT; }

    public void Exit(string gameObjectName, string callbackMethod) { Debug.Log("[MySDK] Exit"); }
  }
}
