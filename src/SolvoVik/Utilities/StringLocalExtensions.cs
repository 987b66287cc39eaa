using System.Text;

namespace SolvoVik.Utilities
{
    public static class StringLocalExtensions
    {
        /// <summary>
        /// The localized text of a localization key.
        /// </summary>
        public static string ToLocalText(this string locKey)
        {
            return LocalizationManager.Instance.GetLocalizationString(locKey);
        }

        /// <summary>
        /// Breaks a text of space-separated words into lines of at most charOfLine characters
        /// (a longer word stands on its own line); existing line breaks are kept.
        /// </summary>
        public static string AddChangeLineSymbol(this string str, int charOfLine)
        {
            StringBuilder result = new StringBuilder();
            string[] paragraphs = str.Split('\n');
            for (int p = 0; p < paragraphs.Length; p++)
            {
                if (p > 0) { result.Append('\n'); }
                int lineLength = 0;
                foreach (string word in paragraphs[p].Split(' '))
                {
                    if (lineLength > 0 && lineLength + 1 + word.Length > charOfLine)
                    {
                        result.Append('\n');
                        lineLength = 0;
                    }
                    else if (lineLength > 0)
                    {
                        result.Append(' ');
                        lineLength++;
                    }
                    result.Append(word);
                    lineLength += word.Length;
                }
            }
            return result.ToString();
        }
    }
}
