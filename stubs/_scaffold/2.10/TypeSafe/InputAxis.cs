// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TypeSafe {
  public class InputAxis {
    public InputAxis(string p0) { }
    public InputAxis() { }
  }
}
