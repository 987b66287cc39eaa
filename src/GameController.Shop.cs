using SolvoVik.Utilities;

/// <summary>
/// The products the player owns, shown in the room and on the hero.
/// </summary>
public partial class GameController
{
    /// <summary>
    /// Brings the room up to the saved products: after a purchase or a follow.
    /// </summary>
    public void ResetAllIAPProduct()
    {
        roomCtrl.ResetAvatarSkin();
        foreach (RoomPropIAPBase prop in roomCtrl.GetComponentsInChildren<RoomPropIAPBase>(true))
        {
            prop.ResetObjectStatus();
        }
    }

    /// <summary>
    /// The player has put the product on (isEquip) or taken it off, and the save has it so: the
    /// hero's skin and the room props sold with the product follow the save.
    /// </summary>
    public void UpdateIAPProduct(EnumProduct product, bool isEquip)
    {
        roomCtrl.ResetAvatarSkin();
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
