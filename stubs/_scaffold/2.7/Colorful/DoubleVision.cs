// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Colorful {
  public class DoubleVision : UnityEngine.MonoBehaviour {
    public float Amount;
  }
}
