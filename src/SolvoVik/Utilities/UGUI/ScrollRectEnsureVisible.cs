using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI
{
    /// <summary>
    /// Scrolls its vertical scroll view so that an item of the content shows in the middle of the
    /// view, as far as the content reaches.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollRectEnsureVisible : MonoBehaviour
    {
        public void CenterOnItem(RectTransform target)
        {
            ScrollRect scrollRect = GetComponent<ScrollRect>();
            RectTransform content = scrollRect.content;
            RectTransform viewport = null != scrollRect.viewport ? scrollRect.viewport : (RectTransform)scrollRect.transform;

            // e.g. content 1000 high in a view of 400: an item 700 below the content's top puts
            // its centre mid-view at 500 of the 600 that can scroll.
            float scrollable = content.rect.height - viewport.rect.height;
            if (scrollable <= 0f)
            {
                return;
            }
            float belowTop = content.rect.height * (1f - content.pivot.y) - content.InverseTransformPoint(target.position).y;
            scrollRect.verticalNormalizedPosition = 1f - Mathf.Clamp01((belowTop - viewport.rect.height * 0.5f) / scrollable);
        }
    }
}
