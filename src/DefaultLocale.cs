/*
 * Maps Unity's reported system language onto the localization enum and lists the languages
 * offered, with English for any language not matched. Both methods are virtual, so a platform
 * subclass can substitute its own codes and ordering.
 */
using SolvoVik.Utilities.Localization;
using UnityEngine;

public class DefaultLocale : ILocaleGetter
{
    public virtual void Init()
    {

    }

    public virtual EnumLanguage GetSystemLanguage()
    {
        Debug.Log("GetSystemLanguage: " + Application.systemLanguage);
        switch(Application.systemLanguage)
        {
            case SystemLanguage.ChineseTraditional:
            // Plain Chinese falls through to the Traditional case and yields CHT, not CHS.
            case SystemLanguage.Chinese:
                return EnumLanguage.CHT;
            case SystemLanguage.ChineseSimplified:
                return EnumLanguage.CHS;
            case SystemLanguage.Japanese:
                return EnumLanguage.JP;
            case SystemLanguage.Korean:
                return EnumLanguage.KR;
            default:return EnumLanguage.EN;
        }
    }
    public virtual EnumLanguage[] GetSupportedLanguages()
    {
        return new EnumLanguage[]
        {
            EnumLanguage.EN,
            EnumLanguage.CHT,
            EnumLanguage.CHS,
            EnumLanguage.JP,
            EnumLanguage.KR
        };
    }
}
