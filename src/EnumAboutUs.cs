/// <summary>
/// What the player chose on the about-us screen, sent as the AboutUs event's action by name.
/// </summary>
public enum EnumAboutUs
{
    Facebook,
    Twitter,
    Weibo,
    Web,
    RateUs,
}
