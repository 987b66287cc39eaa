// Engine stand-in: UnityEngine.EventSystems.ExecuteEvents: delivers an event to the handler components of an object (active and enabled ones), or of the first object up its hierarchy that has one.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
  public static class ExecuteEvents
  {
    public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

    public static T ValidateEventData<T>(BaseEventData data) where T : class
    {
      var valid = data as T;
      if (valid == null) throw new ArgumentException("Invalid type: " + data.GetType() + " passed to event expecting " + typeof(T));
      return valid;
    }

    public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
    public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
    public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
    public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
    public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
    public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
    public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);
    public static EventFunction<IMoveHandler> moveHandler { get; } = (h, d) => h.OnMove(ValidateEventData<AxisEventData>(d));
    public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, d) => h.OnSubmit(d);
    public static EventFunction<ICancelHandler> cancelHandler { get; } = (h, d) => h.OnCancel(d);

    /// <summary>The components of the object that handle T and take events now: none on an inactive object, none that are disabled.</summary>
    static List<T> Handlers<T>(GameObject go)
    {
      var found = new List<T>();
      if (go == null || !go.activeInHierarchy) return found;
      foreach (T handler in go.GetComponents<T>())
      {
        var behaviour = handler as Behaviour;
        if (behaviour == null || behaviour.isActiveAndEnabled) found.Add(handler);
      }
      return found;
    }

    public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
    {
      List<T> handlers = Handlers<T>(target);
      foreach (T handler in handlers)
      {
        try {
          functor(handler, eventData);
        }
        catch (Exception e) {
          Debug.LogException(e);
        }
      }
      return handlers.Count > 0;
    }

    public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
    {
      GameObject handler = GetEventHandler<T>(root);
      if (handler != null) Execute(handler, eventData, callbackFunction);
      return handler;
    }

    public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { return Handlers<T>(go).Count > 0; }

    public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
    {
      if (root == null) return null;
      for (Transform t = root.transform; t != null; t = t.parent)
      {
        if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
      }
      return null;
    }
  }
}
