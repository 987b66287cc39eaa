// Engine stand-in: UnityEngine.TextAreaAttribute, edits a string field in a multi-line inspector box.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public sealed class TextAreaAttribute : PropertyAttribute {
  }
}
