using UnityEngine;

/// <summary>
/// The on-screen cursor, shown while this object is active. Dialogs hide it on open and put the
/// old state back on close.
/// </summary>
public class CursorController : MonoBehaviour
{
    public void SetCursorActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Hides the cursor and returns whether it was shown, for the caller to restore later.
    /// </summary>
    public bool GetAndDisableCursorActive()
    {
        bool isActive = gameObject.activeSelf;
        gameObject.SetActive(false);
        return isActive;
    }
}
