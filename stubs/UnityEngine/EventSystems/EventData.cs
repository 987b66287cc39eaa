// Engine stand-in: the event data that ExecuteEvents hands to handlers (BaseEventData, PointerEventData, AxisEventData, RaycastResult, MoveDirection).
namespace UnityEngine.EventSystems
{
  public class BaseEventData
  {
    /// <summary>
    /// The argument is ignored here; Unity's BaseEventData keeps the event system it is given.
    /// </summary>
    public BaseEventData(EventSystem eventSystem) { }
  }

  public class PointerEventData : BaseEventData
  {
    public enum InputButton { Left = 0, Right = 1, Middle = 2 }

    public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

    public Vector2 position { get; set; }
    public Vector2 delta { get; set; }
    public Vector2 pressPosition { get; set; }
    public InputButton button { get; set; }
    public GameObject pointerPress { get; set; }
    public int clickCount { get; set; }
    public bool eligibleForClick { get; set; }
    public RaycastResult pointerCurrentRaycast { get; set; }
  }

  public enum MoveDirection { Left, Up, Right, Down, None }

  public class AxisEventData : BaseEventData
  {
    public AxisEventData(EventSystem eventSystem) : base(eventSystem) { }

    public Vector2 moveVector { get; set; }
    public MoveDirection moveDir { get; set; }
  }

  public struct RaycastResult
  {
    public GameObject gameObject { get; set; }
    public Vector3 worldPosition;
    public Vector2 screenPosition;
  }
}
