/// <summary>
/// The paywall's answers, sent as analytics labels by name.
/// </summary>
public enum EnumPaywallSelect
{
    Purchase,
    EnterShop
}
