/*
 * Holds one language tile's language and the four graphics that ResetLanguageBtn recolors.
 */
using SolvoVik.Utilities.Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIOptionLanguageBase : MonoBehaviour
{
    public EnumLanguage language;
    public Image frame;
    public Image bg;
    public Image tab;
    public Text title;
}
