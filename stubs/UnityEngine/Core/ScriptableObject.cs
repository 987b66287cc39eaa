// Engine stand-in: UnityEngine.ScriptableObject: a data object outside every scene.
using System;

namespace UnityEngine
{
  public class ScriptableObject : Object
  {
    public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

    public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
  }
}
