// Engine stand-in: UnityEngine.ContextMenuItemAttribute, an editor menu entry on a field that calls a method.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
  public class ContextMenuItemAttribute : PropertyAttribute {
    public readonly string name;
    public readonly string function;

    public ContextMenuItemAttribute(string name, string function) {
      this.name = name;
      this.function = function;
    }
  }
}
