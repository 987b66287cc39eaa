// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.Purchasing {
  public class IDs {
    public void Add(string p0, params string[] p1) { throw new System.NotImplementedException(); }
  }
}
