using System;
using System.Collections;
using UnityEngine;

namespace SolvoVik.Utilities.Fonts
{
    /// <summary>
    /// Loads the fonts a language needs while the game scene loads, one a frame, so that the
    /// scene's first texts do not wait for them.
    /// </summary>
    public class FontCacheManager : MonoBehaviour
    {
        const string fontFolder = "Fonts/";

        public PreLoadFont[] preLoadFonts = new PreLoadFont[0];

        /// <summary>
        /// fontNames: the names of the fonts under Resources/Fonts, split by ',' (the language's
        /// "Fontcache" text).
        /// </summary>
        public void StartPreLoadFonts(string fontNames)
        {
            string[] names = fontNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            preLoadFonts = new PreLoadFont[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                preLoadFonts[i] = new PreLoadFont { fontName = names[i].Trim() };
            }
            StopAllCoroutines();
            StartCoroutine(PreLoadFonts());
        }

        public bool CheckPreLoadDone()
        {
            for (int i = 0; i < preLoadFonts.Length; i++)
            {
                if (!preLoadFonts[i].isPreLoadDone)
                {
                    return false;
                }
            }
            return true;
        }

        IEnumerator PreLoadFonts()
        {
            for (int i = 0; i < preLoadFonts.Length; i++)
            {
                yield return null;
                preLoadFonts[i].font = Resources.Load<Font>(fontFolder + preLoadFonts[i].fontName);
                preLoadFonts[i].isPreLoadDone = true;
            }
        }
    }
}
