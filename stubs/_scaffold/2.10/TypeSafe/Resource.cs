// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TypeSafe {
  public class Resource<T> {
    public T Load() { throw new System.NotImplementedException(); }
  }
}
