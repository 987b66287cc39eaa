// Engine stand-in: UnityEngine.UI.InputField: holds its text (onValueChanged reports each change); a press (or a click) selects it for typing; the host's typing ends with onEndEdit.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  public class InputField : Selectable, IPointerClickHandler
  {
    [Serializable]
    public class SubmitEvent : UnityEvent<string> { }

    [Serializable]
    public class OnChangeEvent : UnityEvent<string> { }

    string m_Text = string.Empty;
    SubmitEvent m_OnEndEdit = new SubmitEvent();
    OnChangeEvent m_OnValueChanged = new OnChangeEvent();

    public string text
    {
      get { return m_Text; }
      set
      {
        value = value ?? string.Empty;
        if (m_Text == value) return;
        m_Text = value;
        m_OnValueChanged.Invoke(m_Text);
      }
    }

    public SubmitEvent onEndEdit
    {
      get { return m_OnEndEdit; }
      set { m_OnEndEdit = value; }
    }

    public OnChangeEvent onValueChanged
    {
      get { return m_OnValueChanged; }
      set { m_OnValueChanged = value; }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
      if (IsInteractable()) Select();
    }

    /// <summary>A click is a press first, which has selected the field.</summary>
    public virtual void OnPointerClick(PointerEventData eventData) { }
  }
}
