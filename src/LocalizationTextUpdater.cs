/*
 * Keeps the font of a UI Text on the same GameObject matched to the current language. It applies
 * the font once on Awake and again whenever LocalizationManager raises its font event.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationTextUpdater : MonoBehaviour {

//--------------------------------------------
// mono
//--------------------------------------------

    void Awake() {
        UpdateFontReference();
        LocalizationManager.Instance.UpdateFontReferenceCallback += UpdateFontReference;
    }

    void OnDestroy()
    {
        // Skips unsubscribing during quit or when no manager instance remains.
        if ( false == LocalizationManager.applicationIsQuitting && null != LocalizationManager.Instance )
        {
            LocalizationManager.Instance.UpdateFontReferenceCallback -= UpdateFontReference;
        }
    }

//--------------------------------------------
// public
//--------------------------------------------

    public void UpdateFontReference() {
        var text = GetComponent<Text>();
        // Objects without a Text component are left unchanged.
        if( null != text ) {
            text.font = LocalizationManager.Instance.GetFontReference();
        }
    }

}
