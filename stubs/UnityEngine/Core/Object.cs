// Engine stand-in: UnityEngine.Object, with Unity's null for destroyed objects, Destroy at the end of the frame and Instantiate as a deep copy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Object
  {
    static int nextInstanceId;
    internal int instanceId = ++nextInstanceId;
    internal bool isDestroyed;
    string m_Name = string.Empty;

    /// <summary>
    /// The name still reads after the object is destroyed here; Unity throws a
    /// MissingReferenceException for that.
    /// </summary>
    public virtual string name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    public int GetInstanceID() { return instanceId; }

    public override string ToString() { return name + " (" + GetType().FullName + ")"; }

    static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.isDestroyed; }

    public static bool operator ==(Object x, Object y)
    {
      bool xNull = IsNull(x), yNull = IsNull(y);
      if (xNull || yNull) return xNull && yNull;
      return ReferenceEquals(x, y);
    }

    public static bool operator !=(Object x, Object y) { return !(x == y); }

    public static implicit operator bool(Object exists) { return !IsNull(exists); }

    public override bool Equals(object other)
    {
      if (other == null) return IsNull(this);
      Object o = other as Object;
      return !ReferenceEquals(o, null) && this == o;
    }

    public override int GetHashCode() { return instanceId; }

    public static void Destroy(Object obj) { Destroy(obj, 0f); }

    public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

    public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

    public static void DontDestroyOnLoad(Object target)
    {
      GameObject go = target as GameObject ?? (target as Component)?.gameObject;
      if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
    }

    public static Object Instantiate(Object original) { return Engine.Clone(original, null, false, null); }

    public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }

    public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
    {
      return Engine.Clone(original, parent, instantiateInWorldSpace, null);
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
      return Engine.Clone(original, null, false, Tuple.Create(position, rotation));
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
    {
      return Engine.Clone(original, parent, false, Tuple.Create(position, rotation));
    }

    public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

    public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

    public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
    {
      return (T)Instantiate((Object)original, parent, worldPositionStays);
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
      return (T)Instantiate((Object)original, position, rotation);
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
    {
      return (T)Instantiate((Object)original, position, rotation, parent);
    }

    public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

    public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

    public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

    public static Object[] FindObjectsOfType(Type type)
    {
      var found = new List<Object>();
      foreach (GameObject go in Engine.SceneObjects())
      {
        if (!go.activeInHierarchy) continue;
        if (type.IsInstanceOfType(go)) found.Add(go);
        foreach (Component c in go.components)
        {
          if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
        }
      }
      return found.ToArray();
    }
  }
}
