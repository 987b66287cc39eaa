namespace SolvoVik.Utilities.Localization
{
    /// <summary>
    /// The languages of the texts. The names are the language columns of the strings sheet.
    /// </summary>
    public enum EnumLanguage
    {
        CHT,
        CHS,
        JP,
        KR,
        EN,
        /// <summary>
        /// Japanese of the console version.
        /// </summary>
        JP_SWITCH,
    }
}
