// Engine stand-in: UnityEngine.ContextMenu, puts a method in the editor's component menu.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
  public sealed class ContextMenu : Attribute {
    public readonly string menuItem;

    public ContextMenu(string itemName) {
      menuItem = itemName;
    }
  }
}
