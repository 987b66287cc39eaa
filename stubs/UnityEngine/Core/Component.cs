// Engine stand-in: UnityEngine.Component and Behaviour, with the lifecycle hooks the engine loop calls.
namespace UnityEngine
{
  public class Component : Object
  {
    internal GameObject m_GameObject;
    internal bool awakeCalled;
    internal bool enableCalled;

    public GameObject gameObject { get { return m_GameObject; } }

    public Transform transform { get { return m_GameObject.transform; } }

    public override string name
    {
      get { return m_GameObject.name; }
      set { m_GameObject.name = value; }
    }

    public string tag
    {
      get { return m_GameObject.tag; }
      set { m_GameObject.tag = value; }
    }

    public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

    public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

    public Component GetComponent(System.Type type) { return m_GameObject.GetComponent(type); }

    public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }

    public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }

    public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }

    public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

    public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

    public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

    public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(); }

    /// <summary>Whether the component takes part in the lifecycle now (enabled, on an active object).</summary>
    internal virtual bool IsLive { get { return m_GameObject.activeInHierarchy; } }

    // The engine's lifecycle hooks; MonoBehaviour turns them into the script messages.
    internal virtual void EngineAwake() { }
    internal virtual void EngineEnable() { }
    internal virtual void EngineDisable() { }
    internal virtual void EngineDestroy() { }
    /// <summary>Each frame's work of an engine component that is no script (an Animator's states).</summary>
    internal virtual void EngineUpdate() { }
  }

  public class Behaviour : Component
  {
    bool m_Enabled = true;

    public bool enabled
    {
      get { return m_Enabled; }
      set
      {
        if (m_Enabled == value) return;
        m_Enabled = value;
        if (m_GameObject == null || !awakeCalled || !m_GameObject.activeInHierarchy || isDestroyed) return;
        if (value) Engine.Enable(this); else Engine.Disable(this);
      }
    }

    public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject.activeInHierarchy; } }

    internal override bool IsLive { get { return m_Enabled && base.IsLive; } }
  }
}
