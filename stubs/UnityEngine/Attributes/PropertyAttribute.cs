// Engine stand-in: UnityEngine.PropertyAttribute, the base of inspector attributes on serialized fields.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public abstract class PropertyAttribute : Attribute {
  }
}
