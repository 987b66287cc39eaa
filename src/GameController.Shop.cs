using System;
using SolvoVik.Utilities;

/// <summary>
/// The products the player owns, shown in the room and on the hero.
/// </summary>
public partial class GameController
{
    /// <summary>
    /// Brings the room up to the saved products: after a purchase, a follow or a redeem.
    /// </summary>
    public void ResetAllIAPProduct()
    {
        for (EnumProduct product = 0; product < EnumProduct.MAX; ++product)
        {
            bool isEquip;
            UpdateIAPProduct(product, Singleton<SaveInfoManager>.Instance.CheckProduct(product, out isEquip) && isEquip);
        }
    }

    /// <summary>
    /// Shows the product as worn (isEquip) or taken off: a skin product (named like an
    /// EnumAvatarSkin) dresses the hero, and the room props sold with it show as the save has them.
    /// </summary>
    public void UpdateIAPProduct(EnumProduct product, bool isEquip)
    {
        EnumAvatarSkin skin;
        if (Enum.TryParse(product.ToString(), out skin))
        {
            foreach (AvatarSkinBase skinBase in roomCtrl.heroCtrl.GetComponentsInChildren<AvatarSkinBase>(true))
            {
                skinBase.ChangeSkin(isEquip ? skin : EnumAvatarSkin.SKIN_1P);
            }
        }

        foreach (RoomPropIAPBase prop in roomCtrl.GetComponentsInChildren<RoomPropIAPBase>(true))
        {
            IAPData iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById(prop.iapId);
            if (null != iapData && iapData.product_0 == product.ToString())
            {
                prop.ResetObjectStatus();
            }
        }
    }
}
