/// <summary>
/// A card of the shop and the paywall: the shop card of UIPackItemBaseCtrl, under the name they use.
/// </summary>
public class UIShopItemBaseCtrl : UIPackItemBaseCtrl {
}
