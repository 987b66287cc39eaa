/// <summary>
/// The products a player can own; the IAP data's product_0 and the redeem server's items name them
/// by these names. MAX stands for no product.
/// </summary>
public enum EnumProduct
{
    FULL_GAME,
    PACK_MAKONOTE,
    PACK_MAKOINSIST,
    PACK_PLANETDREAM,
    SKIN_2P,
    FOLLOW_FACEBOOK,
    MAX
}
