/*
 * Keeps localizationStringData in step with the current language by looking up stringKey on Awake
 * and again whenever LocalizationManager raises UpdateLanguageCallback.
 */
using UnityEngine;

public class CinemaLocalizationController : MonoBehaviour
{
    public string stringKey;
    public string localizationStringData;

    void Awake()
    {
        UpdateLocalization();
        TSSingleton<LocalizationManager>.Instance.UpdateLanguageCallback += UpdateLocalization;
    }

    void OnDestroy()
    {
        if (null != TSSingleton<LocalizationManager>.Instance)
        {
            // Unsubscribes only while the manager instance still exists, so later language changes
            // do not call into this destroyed component.
            TSSingleton<LocalizationManager>.Instance.UpdateLanguageCallback -= UpdateLocalization;
        }
    }

    [ContextMenu("UpdateLocalization")]
    public void UpdateLocalization()
    {
        localizationStringData = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(stringKey);
    }
}
