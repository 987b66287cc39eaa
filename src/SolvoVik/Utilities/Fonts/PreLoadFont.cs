using UnityEngine;

namespace SolvoVik.Utilities.Fonts
{
    /// <summary>
    /// One font to load before the game scene, and whether it is loaded.
    /// </summary>
    public class PreLoadFont
    {
        public string fontName;
        /// <summary>
        /// Held so that the loaded font stays in memory.
        /// </summary>
        public Font font;
        public bool isPreLoadDone;
    }
}
