// Engine stand-in: UnityEngine.SerializeField, marks a non-public field as serialized (kept by Instantiate).
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field)]
  public sealed class SerializeField : Attribute {
  }
}
