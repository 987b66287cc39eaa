/*
 * Waits stayDuration seconds, fades the canvas group out over duration, then runs the optional
 * callback and destroys itself.
 */
using UnityEngine;
using DG.Tweening;

public class UIHealthWarningController : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public float stayDuration = 1.5f;
    public float duration = 0.3f;

    public void Show(System.Action callback)
    {
        canvasGroup.DOFade(0f, duration).SetDelay(stayDuration).OnComplete(() =>
        {
            if (null != callback) callback();
            Destroy(gameObject);
        });
    }

}
