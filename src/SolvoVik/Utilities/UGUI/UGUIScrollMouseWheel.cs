using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI
{
    /// <summary>
    /// Scrolls its vertical scroll view with the mouse wheel, one notch moving the content by the
    /// same distance however long the content is.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class UGUIScrollMouseWheel : MonoBehaviour
    {
        /// <summary>
        /// How far one notch moves the content, in the content's units.
        /// </summary>
        private const float NOTCH_DISTANCE = 100f;

        private ScrollRect scrollRect;
        /// <summary>
        /// One notch as a part of the scroll range (0 to 1); 0 while the content fits the view.
        /// </summary>
        private float notchStep;

        private void Awake()
        {
            scrollRect = GetComponent<ScrollRect>();
            Reset();
        }

        /// <summary>
        /// Measures the content again; call it once the content has been rebuilt.
        /// </summary>
        public void Reset()
        {
            RectTransform view = null != scrollRect.viewport ? scrollRect.viewport : (RectTransform)scrollRect.transform;
            float scrollable = null == scrollRect.content ? 0f : scrollRect.content.rect.height - view.rect.height;
            notchStep = scrollable > 0f ? NOTCH_DISTANCE / scrollable : 0f;
        }

        private void Update()
        {
            float wheel = Input.GetAxis(SRInput.MouseScroll.Name);
            if (0f != wheel && 0f != notchStep)
            {
                scrollRect.verticalNormalizedPosition = Mathf.Clamp01(scrollRect.verticalNormalizedPosition + wheel * notchStep);
            }
        }
    }
}
