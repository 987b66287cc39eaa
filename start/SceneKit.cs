// The start's tools for building scenes and prefabs from code, as the editor would have saved them: objects,
// components and the field wiring, with blank art.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
  /// <summary>A new object under parent (a UI object, with a RectTransform), with these components.</summary>
  public static GameObject Make(string name, Transform parent, params Type[] components)
  {
    var types = new List<Type> { typeof(RectTransform) };
    types.AddRange(components);
    var go = new GameObject(name, types.ToArray());
    if (parent != null) go.transform.SetParent(parent, false);
    return go;
  }

  /// <summary>A new object under parent with a component of type T, its fields wired.</summary>
  public static T Make<T>(string name, Transform parent) where T : Component
  {
    T component = Make(name, parent, typeof(T)).GetComponent<T>();
    Wire(component);
    return component;
  }

  /// <summary>A prefab: an object outside every scene, built by build.</summary>
  public static GameObject Prefab(string name, Action<GameObject> build)
  {
    return Engine.BuildAsset(() => {
      GameObject go = Make(name, null);
      build(go);
      return go;
    });
  }

  /// <summary>Puts objects (or the objects of components) under parent, as the scene nests them.</summary>
  public static void Nest(GameObject parent, params UnityEngine.Object[] children)
  {
    foreach (UnityEngine.Object child in children)
    {
      GameObject go = child as GameObject ?? ((Component)child).gameObject;
      go.transform.SetParent(parent.transform, false);
    }
  }

  /// <summary>A prefab holding a component of type T, its fields wired.</summary>
  public static T Prefab<T>(string name) where T : Component
  {
    return Prefab(name, p => Wire(p.AddComponent<T>())).GetComponent<T>();
  }

  /// <summary>
  /// Fills each of a script's empty serialized fields that holds a scene object (a GameObject or a component,
  /// not an array, not a prefab) with a new child object named like the field; a child that is one of the
  /// game's scripts is wired the same way. Fields the script sets itself ([HideInInspector]) stay empty.
  /// </summary>
  public static void Wire(Component component) { Wire(component, 0); }

  static void Wire(Component component, int depth)
  {
    if (depth > 4) return;
    for (Type t = component.GetType(); t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
    {
      foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
      {
        if (!(field.IsPublic || field.IsDefined(typeof(SerializeField), false)) || field.IsDefined(typeof(HideInInspector), false)) continue;
        if (field.Name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase)) continue;
        if (field.GetValue(component) as UnityEngine.Object != null) continue;
        Type type = field.FieldType;
        if (type == typeof(GameObject))
        {
          field.SetValue(component, Make(field.Name, component.transform));
        }
        else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
        {
          GameObject child = Make(field.Name, component.transform);
          Component value = typeof(Transform).IsAssignableFrom(type) ? child.transform : child.GetComponent(type) ?? child.AddComponent(type);
          field.SetValue(component, value);
          if (type.Assembly == component.GetType().Assembly) Wire(value, depth + 1);
        }
      }
    }
  }
}
