// Engine stand-in: UnityEngine.UI.ScrollRect: holds its content, settings and scroll position (0 to 1 on each axis, kept in step with its scrollbars); nothing moves by itself.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  [RequireComponent(typeof(RectTransform))]
  public class ScrollRect : UIBehaviour
  {
    [Serializable]
    public class ScrollRectEvent : UnityEvent<Vector2> { }

    public RectTransform content;
    public RectTransform viewport;
    public bool horizontal = true;
    public bool vertical = true;
    public float scrollSensitivity = 1f;
    public Vector2 velocity;
    public ScrollRectEvent onValueChanged = new ScrollRectEvent();
    Scrollbar m_HorizontalScrollbar;
    Scrollbar m_VerticalScrollbar;
    Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

    public Scrollbar horizontalScrollbar
    {
      get { return m_HorizontalScrollbar; }
      set { Follow(ref m_HorizontalScrollbar, value, SetHorizontalNormalizedPosition); }
    }

    public Scrollbar verticalScrollbar
    {
      get { return m_VerticalScrollbar; }
      set { Follow(ref m_VerticalScrollbar, value, SetVerticalNormalizedPosition); }
    }

    void Follow(ref Scrollbar bar, Scrollbar value, UnityAction<float> setter)
    {
      if (bar != null) bar.onValueChanged.RemoveListener(setter);
      bar = value;
      if (bar != null && IsActive()) bar.onValueChanged.AddListener(setter);
    }

    protected override void OnEnable()
    {
      if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
      if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
    }

    protected override void OnDisable()
    {
      if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
      if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
    }

    /// <summary>
    /// Unity computes this from the content's and viewport's bounds; here it is just the last value
    /// set.
    /// </summary>
    public Vector2 normalizedPosition
    {
      get { return m_NormalizedPosition; }
      set
      {
        SetHorizontalNormalizedPosition(value.x);
        SetVerticalNormalizedPosition(value.y);
      }
    }

    public float horizontalNormalizedPosition
    {
      get { return m_NormalizedPosition.x; }
      set { SetHorizontalNormalizedPosition(value); }
    }

    public float verticalNormalizedPosition
    {
      get { return m_NormalizedPosition.y; }
      set { SetVerticalNormalizedPosition(value); }
    }

    /// <summary>
    /// The value is stored and onValueChanged fires at once; Unity moves the content instead and
    /// reports the change in its next LateUpdate.
    /// </summary>
    void SetHorizontalNormalizedPosition(float value)
    {
      if (m_NormalizedPosition.x == value) return;
      m_NormalizedPosition.x = value;
      if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.value = value;
      onValueChanged.Invoke(m_NormalizedPosition);
    }

    void SetVerticalNormalizedPosition(float value)
    {
      if (m_NormalizedPosition.y == value) return;
      m_NormalizedPosition.y = value;
      if (m_VerticalScrollbar != null) m_VerticalScrollbar.value = value;
      onValueChanged.Invoke(m_NormalizedPosition);
    }

    public void StopMovement() { velocity = new Vector2(); }
  }
}
