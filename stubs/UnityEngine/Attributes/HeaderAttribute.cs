// Engine stand-in: UnityEngine.HeaderAttribute, an inspector heading above a field.
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
  public class HeaderAttribute : PropertyAttribute {
    public readonly string header;

    public HeaderAttribute(string header) {
      this.header = header;
    }
  }
}
