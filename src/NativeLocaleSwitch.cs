/*
 * Adapts the default locale mapping by replacing Japanese with the JP_SWITCH code. It also orders
 * the supported list so that JP_SWITCH comes first when it is the system language.
 */
using SolvoVik.Utilities.Localization;
public class NativeLocaleSwitch : DefaultLocale
{
    public override EnumLanguage GetSystemLanguage()
    {
        var basic = base.GetSystemLanguage();
        if(basic == EnumLanguage.JP)
        {
            return EnumLanguage.JP_SWITCH;
        }
        return basic;
    }
    public override EnumLanguage[] GetSupportedLanguages()
    {
        // This calls the overridden mapping, so it compares against JP_SWITCH, never JP. Any other
        // system language leaves English first.
        if (GetSystemLanguage() == EnumLanguage.JP_SWITCH)
        {
            return new EnumLanguage[]
            {
                EnumLanguage.JP_SWITCH,
                EnumLanguage.EN,
                EnumLanguage.CHT,
                EnumLanguage.CHS,
                EnumLanguage.KR
            };
        }
        else
        {
            return new EnumLanguage[]
            {
                EnumLanguage.EN,
                EnumLanguage.JP_SWITCH,
                EnumLanguage.CHT,
                EnumLanguage.CHS,
                EnumLanguage.KR
            };
        }
    }
}
