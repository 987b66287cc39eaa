// Engine stand-in: UnityEngine.EventSystems.EventSystem: the current one, the selected object (select and deselect events sent on change) and its settings; nothing is drawn, so the pointer is over no object.
namespace UnityEngine.EventSystems
{
  public class EventSystem : UIBehaviour
  {
    GameObject m_CurrentSelected;
    bool m_SelectionGuard;

    public static EventSystem current { get; set; }

    public GameObject firstSelectedGameObject { get; set; }

    public bool sendNavigationEvents { get; set; } = true;

    public int pixelDragThreshold { get; set; } = 5;

    public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

    public bool alreadySelecting { get { return m_SelectionGuard; } }

    public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

    public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
    {
      if (m_SelectionGuard)
      {
        Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
        return;
      }
      if (selected == m_CurrentSelected) return;
      m_SelectionGuard = true;
      ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
      m_CurrentSelected = selected;
      ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
      m_SelectionGuard = false;
    }

    /// <summary>
    /// Always false here; Unity asks the current input module whether the pointer is over an
    /// object.
    /// </summary>
    public bool IsPointerOverGameObject() { return false; }

    protected override void OnEnable()
    {
      if (current == null) current = this;
    }

    protected override void OnDisable()
    {
      if (current == this) current = null;
    }
  }
}
