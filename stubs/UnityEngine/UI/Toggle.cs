// Engine stand-in: UnityEngine.UI.Toggle: isOn flips on a click or a submit while active and interactable; onValueChanged reports each change; a group keeps one toggle on.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
  {
    [Serializable]
    public class ToggleEvent : UnityEvent<bool> { }

    public ToggleEvent onValueChanged = new ToggleEvent();
    ToggleGroup m_Group;
    bool m_IsOn;

    public ToggleGroup group
    {
      get { return m_Group; }
      // When a toggle that is on joins a group, here or on enable, Unity also turns the group's
      // other toggles off; this stub only registers it.
      set
      {
        if (m_Group != null) m_Group.toggles.Remove(this);
        m_Group = value;
        if (m_Group != null && IsActive()) m_Group.toggles.Add(this);
      }
    }

    public bool isOn
    {
      get { return m_IsOn; }
      set
      {
        if (m_IsOn == value) return;
        m_IsOn = value;
        if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
        {
          m_IsOn = true;
          m_Group.NotifyToggleOn(this);
        }
        onValueChanged.Invoke(m_IsOn);
      }
    }

    protected override void OnEnable()
    {
      if (m_Group != null && !m_Group.toggles.Contains(this)) m_Group.toggles.Add(this);
    }

    protected override void OnDisable()
    {
      if (m_Group != null) m_Group.toggles.Remove(this);
    }

    void InternalToggle()
    {
      if (!IsActive() || !IsInteractable()) return;
      isOn = !isOn;
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
      if (eventData.button != PointerEventData.InputButton.Left) return;
      InternalToggle();
    }

    public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
  }
}
