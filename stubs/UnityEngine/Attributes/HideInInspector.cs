// Engine stand-in: UnityEngine.HideInInspector, hides a serialized field in the editor's inspector.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public sealed class HideInInspector : Attribute {
  }
}
