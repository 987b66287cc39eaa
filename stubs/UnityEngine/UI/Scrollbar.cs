// Engine stand-in: UnityEngine.UI.Scrollbar: holds a value from 0 to 1 and a handle size; onValueChanged reports each change (a ScrollRect follows it).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
  [RequireComponent(typeof(RectTransform))]
  public class Scrollbar : Selectable
  {
    [Serializable]
    public class ScrollEvent : UnityEvent<float> { }

    public ScrollEvent onValueChanged = new ScrollEvent();
    float m_Value;
    float m_Size = 0.2f;

    public float value
    {
      get { return m_Value; }
      set
      {
        float clamped = Mathf.Clamp01(value);
        if (m_Value == clamped) return;
        m_Value = clamped;
        onValueChanged.Invoke(clamped);
      }
    }

    public float size
    {
      get { return m_Size; }
      set { m_Size = Mathf.Clamp01(value); }
    }
  }
}
