namespace SolvoVik.Utilities.Localization
{
    /// <summary>
    /// Reads the device's language before the options load.
    /// </summary>
    public class LanguageManager : Singleton<LanguageManager>
    {
        /// <summary>
        /// Shows the texts in the system language at once: it becomes LocalizationManager's
        /// nowLanguage, which a new OptionInfo (no options saved yet) takes as its language. Saved
        /// options then put their own language back.
        /// </summary>
        public void PreGetSystemLanguage()
        {
            ILocaleGetter localeGetter = new DefaultLocale();
            localeGetter.Init();
            LocalizationManager.Instance.nowLanguage = localeGetter.GetSystemLanguage();
        }
    }
}
