using UnityEngine.UI;

namespace SolvoVik.Utilities
{
    public static class UITextExtensions
    {
        /// <summary>
        /// Shows the localized text of a localization key.
        /// </summary>
        public static void SetLocalText(this Text text, string locKey)
        {
            text.text = LocalizationManager.Instance.GetLocalizationString(locKey);
        }
    }
}
