// Engine stand-in: UnityEngine.GameObject: name, tag, layer, active state, components and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  /// <summary>
  /// Holds an object's name, tag, layer, active flag and component list, and passes activation,
  /// AddComponent and Find to Engine. The tag is a plain string that needs no tag list.
  /// </summary>
  public sealed class GameObject : Object
  {
    internal readonly List<Component> components = new List<Component>();
    internal Transform m_Transform;
    internal bool m_ActiveSelf = true;
    internal bool isAsset;
    internal bool dontDestroyOnLoad;
    internal int sceneHandle;

    public string tag = "Untagged";
    public int layer;

    public GameObject() : this("New Game Object") { }

    public GameObject(string name) : this(name, new Type[0]) { }

    public GameObject(string name, params Type[] components)
    {
      this.name = name;
      Engine.Register(this);
      bool isRect = components.Contains(typeof(RectTransform));
      m_Transform = isRect ? new RectTransform() : new Transform();
      Attach(m_Transform);
      foreach (Type type in components)
      {
        if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
      }
    }

    public Transform transform { get { return m_Transform; } }

    public GameObject gameObject { get { return this; } }

    public bool activeSelf { get { return m_ActiveSelf; } }

    public bool activeInHierarchy
    {
      get
      {
        for (Transform t = m_Transform; t != null; t = t.parent)
        {
          if (!t.gameObject.m_ActiveSelf) return false;
        }
        return true;
      }
    }

    public bool CompareTag(string tag) { return this.tag == tag; }

    public void SetActive(bool value)
    {
      if (m_ActiveSelf == value) return;
      bool parentActive = m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy;
      m_ActiveSelf = value;
      if (!parentActive) return;
      if (value) Engine.Activate(this); else Engine.Deactivate(this);
    }

    internal void Attach(Component component)
    {
      component.m_GameObject = this;
      components.Add(component);
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    public Component AddComponent(Type componentType)
    {
      foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
      {
        foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
        {
          if (needed != null && GetComponent(needed) == null) AddComponent(needed);
        }
      }
      if (typeof(RectTransform) == componentType)
      {
        if (!(m_Transform is RectTransform)) m_Transform.ReplaceWith(new RectTransform());
        return m_Transform;
      }
      var component = (Component)Activator.CreateInstance(componentType, true);
      Attach(component);
      Engine.Added(component);
      return component;
    }

    public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

    public Component GetComponent(Type type)
    {
      foreach (Component c in components)
      {
        if (!c.isDestroyed && type.IsInstanceOfType(c)) return c;
      }
      return null;
    }

    public Component GetComponent(string type)
    {
      return components.FirstOrDefault(c => !c.isDestroyed && c.GetType().Name == type);
    }

    public T[] GetComponents<T>() { return components.Where(c => !c.isDestroyed && c is T).Cast<T>().ToArray(); }

    public Component[] GetComponents(Type type) { return components.Where(c => !c.isDestroyed && type.IsInstanceOfType(c)).ToArray(); }

    public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

    public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

    public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

    public T[] GetComponentsInChildren<T>(bool includeInactive)
    {
      var found = new List<T>();
      CollectInChildren(this, includeInactive, found);
      return found.ToArray();
    }

    static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
    {
      if (!includeInactive && !go.activeInHierarchy) return;
      found.AddRange(go.GetComponents<T>());
      foreach (Transform child in go.m_Transform.children.ToArray())
      {
        CollectInChildren(child.gameObject, includeInactive, found);
      }
    }

    public T GetComponentInParent<T>()
    {
      for (Transform t = m_Transform; t != null; t = t.parent)
      {
        if (!t.gameObject.activeInHierarchy) continue;
        T found = t.gameObject.GetComponent<T>();
        if (found != null) return found;
      }
      return default(T);
    }

    public T[] GetComponentsInParent<T>()
    {
      var found = new List<T>();
      for (Transform t = m_Transform; t != null; t = t.parent)
      {
        if (t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>());
      }
      return found.ToArray();
    }

    /// <summary>Finds an active object by name, or by path ("a/b/c") from a root object.</summary>
    public static GameObject Find(string name)
    {
      if (name.Contains("/"))
      {
        string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
        foreach (GameObject go in Engine.SceneObjects())
        {
          if (go.m_Transform.parent != null || go.name != parts[0]) continue;
          Transform found = go.m_Transform.Find(parts[1]);
          if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
        }
        return null;
      }
      return Engine.SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

    public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
      // A tag that is not defined gives an empty result in this stub, unlike Unity, which throws.
      return Engine.SceneObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
    }
  }
}
