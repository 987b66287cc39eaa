/*
 * Fades a scrollbar's CanvasGroup in or out depending on whether the linked ScrollRect's content
 * overflows its viewport. Awake caches the CanvasGroup and logs when scrollRect is unassigned;
 * callers invoke UpdateScrollBar after content changes, and a DOTween fade lasting duration
 * seconds moves the alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SolvoVik.Utilities.UGUI
{
    [RequireComponent(typeof(CanvasGroup))]
    [RequireComponent(typeof(Scrollbar))]
    public class UGUIDynamicScrollbar : MonoBehaviour
    {
        public ScrollRect scrollRect;
        private CanvasGroup canvasGroup;
        public float duration = .5f;

        void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            if (null == scrollRect)
            {
                Debug.LogError("UGUIDynamicScrollbar scrollRect null:" + name);
            }
        }

        public void UpdateScrollBar(bool isForceShowOff = false)
        {
            // Forces pending layout so both rect heights read below reflect the current content.
            Canvas.ForceUpdateCanvases();
            var rt = scrollRect.GetComponent<RectTransform>();
            // Stays 0 when forced off or when the content fits, so the bar fades out.
            float to = 0f;
            if (!isForceShowOff)
            {
                // Fades in only when content is taller than the viewport. For example, content
                // 800 high against a viewport 600 high gives 800 > 600, so the alpha target is 1.
                if (scrollRect.content.rect.height > rt.rect.height)
                {
                    to = 1f;
                }
            }
            // Skips starting a tween when alpha already equals the target.
            if (canvasGroup.alpha != to)
            {
                canvasGroup.DOFade(to, duration);
            }
        }
    }
}
