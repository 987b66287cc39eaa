/// <summary>
/// The category of a row of the IAP data sheet; it decides where the shop and the extend-pack popup
/// show the product.
/// </summary>
public enum EnumIAPCategory
{
    Unlock,
    Fashion,
    Social,
    Store,
    EpisodePacks
}
