// Engine stand-in, the host's side only (no Unity API): what the host presses, touches, clicks and types; the game reads it through Input and the EventSystem.
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
  public static class HostInput
  {
    /// <summary>Holds a key (a KeyCode name: "Escape", "Return", "Mouse0", "JoystickButton0") or a button (a name from SRInput: "Submit", "Cancel", "Quit") for that much simulated time, or for one frame when 0.</summary>
    public static void Press(string name, float seconds = 0f) { Input.Set(name, 1f, seconds, true); }

    /// <summary>Sets an axis (a name from SRInput: "Horizontal", "MouseScroll") to the value for that much simulated time, or for one frame when 0.</summary>
    public static void SetAxis(string name, float value, float seconds = 0f) { Input.Set(name, value, seconds, false); }

    /// <summary>A finger on the screen at the position in that phase, for that much simulated time or one frame; a touch that began is stationary after its first frame.</summary>
    public static void Touch(Vector2 position, TouchPhase phase, float seconds = 0f)
    {
      Input.SetTouch(new Touch { position = position, phase = phase }, seconds);
    }

    public static void MoveMouse(Vector2 position) { Input.mousePosition = position; }

    /// <summary>A left click on the object: pointer down and up, then the click, each to the first object up from it that handles the event, as Unity's input module sends them. Selects nothing.</summary>
    public static void Click(GameObject target)
    {
      Vector2 position = target.transform.position;
      var data = new PointerEventData(EventSystem.current) {
        position = position, pressPosition = position, clickCount = 1, eligibleForClick = true,
        pointerCurrentRaycast = new RaycastResult { gameObject = target, worldPosition = target.transform.position, screenPosition = position }
      };
      GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler)
        ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
      data.pointerPress = pressed;
      ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
      if (pressed == ExecuteEvents.GetEventHandler<IPointerClickHandler>(target))
      {
        ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerClickHandler);
      }
    }

    /// <summary>A submit (the gamepad's or keyboard's confirm) sent to the object, as Unity's input module sends it to the selected one.</summary>
    public static void Submit(GameObject target)
    {
      ExecuteEvents.Execute(target, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
    }

    /// <summary>Types the text into the selected input field and ends the edit: onValueChanged, then onEndEdit.</summary>
    public static void Type(string text)
    {
      GameObject selected = EventSystem.current == null ? null : EventSystem.current.currentSelectedGameObject;
      InputField field = selected == null ? null : selected.GetComponent<InputField>();
      if (field == null || !field.IsActive() || !field.IsInteractable()) throw new InvalidOperationException("No input field is selected to type into.");
      field.text = text;
      field.onEndEdit.Invoke(field.text);
    }
  }
}
