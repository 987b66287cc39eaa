// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SortingGroup : UnityEngine.MonoBehaviour {
  public void ForceResetRenderingOrder() { throw new System.NotImplementedException(); }
}
