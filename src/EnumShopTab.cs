/// <summary>
/// The shop's tabs, in the order their buttons are built (values 0 to 2).
/// </summary>
public enum EnumShopTab
{
    Game = 0,
    Fashion = 1,
    Misc = 2
}
