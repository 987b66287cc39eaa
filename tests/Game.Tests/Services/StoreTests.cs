/*
 * Drives a purchase as the shop does, on a run set up like the game's startup. The store is first
 * left to refuse a purchase. Then it approves two purchases, and the product should be granted
 * once and still be owned after a new run on the same folder.
 */
using System.IO;
using Opus.Encodings;
using SolvoVik.Utilities.Iap;
using SolvoVik.Utilities.Save;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class StoreTests
  {
    const string FullGameIapId = "com.example.fullgame";

    /// <summary>A new run on the save folder dir, set up as MainController does: save helper, game loaded, store connected.</summary>
    static void NewRun(string dir)
    {
      Engine.Reset(dir);
      SaveHelper.Instance.Initialize(new SaveEncoder());
      SaveInfoManager.Instance.LoadGame();
      IAPManager.Instance.InitIAP("licence-key");
    }

    /// <summary>Buys as the shop's buy button does; returns what the store answered.</summary>
    static bool Buy(string iapId, System.Action onPaid = null)
    {
      // The nullable tells whether the callback ran at all before the purchase call returned.
      bool? paid = null;
      IAPManager.Instance.PurchaseNonConsumableProduct(iapId, (didSucceed, error) => {
        paid = didSucceed;
        if (didSucceed && onPaid != null) onPaid();
      });
      // The callback must run during the call itself; otherwise paid stays null and this fails.
      Assert.True(paid.HasValue);
      return paid.Value;
    }

    [Fact]
    public void PaidPurchaseGrantsItsProductOnceAndSavesIt()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      NewRun(dir);
      var view = ScriptableObject.CreateInstance<IAPDataView>();
      // This data row links the store id to FULL_GAME, which ProductManager looks up when
      // granting.
      view.datas.Add(new IAPData { id = "Game_Full", iap_id = FullGameIapId, product_0 = "FULL_GAME" });
      GoogleDataLinker.Instance.IAPDataView = view;
      int granted = 0;

      Buy(FullGameIapId, () => { if (ProductManager.AddProductByGoogleData(FullGameIapId)) granted++; });
      // Purchases are not approved yet, so onPaid never runs and nothing is owned.
      Assert.False(SaveInfoManager.Instance.CheckProduct(EnumProduct.FULL_GAME));

      GooglePlayBilling.approvePurchasesForTests = true;
      try {
        Buy(FullGameIapId, () => { if (ProductManager.AddProductByGoogleData(FullGameIapId)) granted++; });
        // The second approved buy runs onPaid again, but the grant returns false for a product
        // already owned, so granted stays 1.
        Buy(FullGameIapId, () => { if (ProductManager.AddProductByGoogleData(FullGameIapId)) granted++; });
      }
      finally {
        // The static flag is reset even on failure, so later tests start with purchases refused.
        GooglePlayBilling.approvePurchasesForTests = false;
      }
      Assert.Equal(1, granted);

      // A new run on the same folder reloads the save, which shows that the grant was written to
      // disk.
      NewRun(dir);
      Assert.True(SaveInfoManager.Instance.CheckProduct(EnumProduct.FULL_GAME));
    }
  }
}
