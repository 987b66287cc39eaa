// Engine stand-in: UnityEngine.UI.Slider: holds a value kept between minValue and maxValue; onValueChanged reports each change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
  [RequireComponent(typeof(RectTransform))]
  public class Slider : Selectable
  {
    [Serializable]
    public class SliderEvent : UnityEvent<float> { }

    public SliderEvent onValueChanged = new SliderEvent();
    float m_Value;

    public float minValue { get; set; }

    public float maxValue { get; set; } = 1f;

    public float value
    {
      get { return m_Value; }
      set
      {
        float clamped = Mathf.Clamp(value, minValue, maxValue);
        if (m_Value == clamped) return;
        m_Value = clamped;
        onValueChanged.Invoke(clamped);
      }
    }
  }
}
