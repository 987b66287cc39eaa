/*
 * Fades the canvas group out over duration seconds after a stayDuration delay, then invokes the
 * callback and destroys the game object.
 */
using SolvoVik.Utilities;
using UnityEngine;
using DG.Tweening;
using System;

public class UIHeadphonesController : MonoBehaviour {
    public CanvasGroup canvasGroup;
    public float stayDuration = 1.5f;
    public float duration = 0.3f;
	
    public void Show(Action callback)
    {
        canvasGroup.DOFade(0,duration).SetDelay(stayDuration).OnComplete(()=>
        {
            if (callback != null)
            {
                callback();
            }
            Destroy(gameObject);
        });
    }
}
