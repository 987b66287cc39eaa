using System;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Iap;
using UnityEngine;

/// <summary>
/// Grants the products a player has paid for or redeemed, and talks to the redeem server. Every
/// grant goes into SaveInfoManager's saved game; nothing is granted without the store's or the
/// redeem server's answer.
/// </summary>
public static class ProductManager
{
    /// <summary>
    /// Parses an EnumProduct name, as the IAP data's product_0 and the redeem items hold it. False
    /// for an empty or unknown name and for MAX, which stands for no product.
    /// </summary>
    public static bool GetEnumProductByString(string productName, out EnumProduct product)
    {
        product = EnumProduct.MAX;
        if (string.IsNullOrEmpty(productName) || !Enum.IsDefined(typeof(EnumProduct), productName))
        {
            return false;
        }
        product = (EnumProduct)Enum.Parse(typeof(EnumProduct), productName);
        return product != EnumProduct.MAX;
    }

    /// <summary>
    /// Grants the product named by productName (a redeemed item or a free follow reward). Nothing
    /// is written to disk here: the callers run SaveInfoManager.SaveGame after it.
    /// </summary>
    public static void SaveProductByProductName(string productName)
    {
        EnumProduct product;
        if (GetEnumProductByString(productName, out product))
        {
            AddProduct(product);
        }
        else
        {
            Debug.LogWarning("SaveProductByProductName unknown product: " + productName);
        }
    }

    /// <summary>
    /// Grants the product of the IAP data row with this iap_id, after the store took the payment,
    /// and saves the game. Returns true only when the product was not owned before, so the
    /// purchase is reported once.
    /// </summary>
    public static bool AddProductByGoogleData(string iapId)
    {
        IAPData data = GoogleDataLinker.Instance.IAPDataView.GetIAPData(iapId);
        EnumProduct product;
        if (null == data || !GetEnumProductByString(data.product_0, out product))
        {
            Debug.LogWarning("AddProductByGoogleData no product for " + iapId);
            return false;
        }
        if (!AddProduct(product))
        {
            return false;
        }
        SaveInfoManager.Instance.SaveGame();
        return true;
    }

    /// <summary>
    /// Grants what the store says this account has already bought (IAPManager.ownedProductIds,
    /// from the last product fetch), e.g. after a reinstall. Run after each fetch.
    /// </summary>
    public static void CheckRestoreIAP()
    {
        for (int i = 0; i < IAPManager.Instance.ownedProductIds.Count; i++)
        {
            AddProductByGoogleData(IAPManager.Instance.ownedProductIds[i]);
        }
    }

    /// <summary>
    /// Registers this device with the redeem server (REGISTER_LINK), then exchanges the code
    /// (REDEEM_EXCHANGE_LINK), both as POST. onSuccess gets the server's RedeemResult; a refused
    /// code, an HTTP or network error or an unreadable answer calls onFailed. Nothing is granted
    /// here: the callers grant result.Items.
    /// </summary>
    public static void SendRedeemCode(string code, Action<RedeemResult> onSuccess, Action onFailed)
    {
        string deviceId = SaveInfoManager.Instance.deviceId;
        HttpManager.OnError onError = (statusCode, errorMessage) =>
        {
            Debug.Log(string.Format("SendRedeemCode failed [{0}] {1}", statusCode, errorMessage));
            if (null != onFailed)
            {
                onFailed();
            }
        };

        HttpManager.Instance.Post(string.Format(ConstValue.REGISTER_LINK, deviceId), () =>
        {
            string exchangeUrl = string.Format(ConstValue.REDEEM_EXCHANGE_LINK, deviceId, WWW.EscapeURL(code));
            HttpManager.Instance.Post<RedeemResult>(exchangeUrl, (RedeemResult result) =>
            {
                if (null == result)
                {
                    onError(HttpManager.JSON_ERROR, "empty answer");
                    return;
                }
                if (null != onSuccess)
                {
                    onSuccess(result);
                }
            }, onError);
        }, onError);
    }

    /// <summary>
    /// Records the product as owned and shown; false when it was owned already, which keeps its
    /// shown flag as the player set it.
    /// </summary>
    private static bool AddProduct(EnumProduct product)
    {
        if (SaveInfoManager.Instance.CheckProduct(product))
        {
            return false;
        }
        SaveInfoManager.Instance.UpdateProduct(product, true);
        return true;
    }
}
