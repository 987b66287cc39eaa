// Engine stand-in: UnityEngine.EventSystems.EventTrigger: receives every event that ExecuteEvents delivers, through virtual methods that a subclass overrides.
namespace UnityEngine.EventSystems
{
  public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
    IPointerClickHandler, ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler, ICancelHandler
  {
    /// <summary>
    /// Each handler body is empty here; Unity's EventTrigger runs the callbacks listed in its
    /// triggers for that event.
    /// </summary>
    public virtual void OnPointerEnter(PointerEventData eventData) { }

    public virtual void OnPointerExit(PointerEventData eventData) { }

    public virtual void OnPointerDown(PointerEventData eventData) { }

    public virtual void OnPointerUp(PointerEventData eventData) { }

    public virtual void OnPointerClick(PointerEventData eventData) { }

    public virtual void OnSelect(BaseEventData eventData) { }

    public virtual void OnDeselect(BaseEventData eventData) { }

    public virtual void OnMove(AxisEventData eventData) { }

    public virtual void OnSubmit(BaseEventData eventData) { }

    public virtual void OnCancel(BaseEventData eventData) { }
  }
}
