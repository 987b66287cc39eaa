// Engine stand-in: UnityEngine.SelectionBaseAttribute, makes the editor select this object when a child is clicked.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Class, Inherited = true)]
  public class SelectionBaseAttribute : Attribute {
  }
}
