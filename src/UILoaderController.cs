using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen between the main menu and the game: a bar and a percentage that follow the
/// progress it is given.
/// </summary>
public class UILoaderController : MonoBehaviour
{
    public Image progressBar;
    public Text progressText;
    public CanvasGroup canvasGroup;
    public float endEffectDuration = 0.25f;

    public void Show(Action callback)
    {
        canvasGroup.alpha = 1f;
        gameObject.SetActive(true);
        SetProgress(0f);
        if (null != callback)
        {
            callback();
        }
    }

    /// <summary>
    /// progress runs from 0 to 1.
    /// </summary>
    public void SetProgress(float progress)
    {
        progressBar.fillAmount = progress;
        progressText.text = string.Format("{0}%", Mathf.RoundToInt(progress * 100f));
    }

    /// <summary>
    /// The screen fades out once loading is done, then hides.
    /// </summary>
    public void EndEffectProgress()
    {
        canvasGroup.DOFade(0f, endEffectDuration).OnComplete(() => gameObject.SetActive(false));
    }
}
