// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TypeSafe {
  public class Layer {
    public Layer(string p0, int p1) { }
    public Layer() { }
  }
}
