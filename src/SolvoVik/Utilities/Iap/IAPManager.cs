using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoVik.Utilities.Iap
{
    /// <summary>
    /// The platform store, which on the Android build is Google Play billing. Every answer comes
    /// back through a callback; nothing is owned until the store says it is paid.
    /// </summary>
    public class IAPManager : Singleton<IAPManager>
    {
        /// <summary>
        /// The products the store listed at the last successful fetch. Null until a fetch has
        /// succeeded, which tells MainController.FetchShopProducts to ask the store again.
        /// </summary>
        public List<IAPProduct> products = null;

        /// <summary>
        /// The product ids this account has bought, as the store reported them at the last
        /// successful fetch; ProductManager.CheckRestoreIAP grants them.
        /// </summary>
        public List<string> ownedProductIds = new List<string>();

        /// <summary>
        /// Connects to the store with the app's licence key (MainController.IAPAndroidKey).
        /// </summary>
        public void InitIAP(string publicKey)
        {
            GooglePlayBilling.Init(publicKey);
        }

        /// <summary>
        /// Asks the store for the products and for what this account owns. The Android build asks
        /// with androidSkus; iosProductIds are for the App Store. The callback gets the listed
        /// products, or null when the store did not answer.
        /// </summary>
        public void RequestProductData(string[] iosProductIds, string[] androidSkus, Action<List<IAPProduct>> callback)
        {
            GooglePlayBilling.QueryInventory(androidSkus, (success, skus, purchases) =>
            {
                if (success)
                {
                    products = skus.ConvertAll(t => new IAPProduct(t.productId, t.title, t.price, t.description, t.priceCurrencyCode));
                    ownedProductIds = purchases;
                }
                else
                {
                    Debug.LogWarning("IAPManager RequestProductData failed");
                }

                if (null != callback)
                {
                    callback(products);
                }
            });
        }

        /// <summary>
        /// Buys a product that is bought once. The callback gets (true, "") when the store took the
        /// payment, otherwise false and the store's error text.
        /// </summary>
        public void PurchaseNonConsumableProduct(string productId, Action<bool, string> callback)
        {
            GooglePlayBilling.Purchase(productId, (didSucceed, error) =>
            {
                if (!didSucceed)
                {
                    Debug.LogWarning(string.Format("IAPManager purchase {0} failed: {1}", productId, error));
                }

                if (null != callback)
                {
                    callback(didSucceed, error);
                }
            });
        }
    }
}
