// Engine stand-in: UnityEngine.UI.Selectable: a control that can be interactable and selected; it takes pointer presses (so a press on it goes no further up) and changes no selection by itself.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
  {
    public bool interactable { get; set; } = true;

    public virtual bool IsInteractable() { return interactable; }

    public virtual void Select()
    {
      if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
      EventSystem.current.SetSelectedGameObject(gameObject);
    }

    public virtual void OnPointerDown(PointerEventData eventData) { }

    public virtual void OnPointerUp(PointerEventData eventData) { }
  }
}
