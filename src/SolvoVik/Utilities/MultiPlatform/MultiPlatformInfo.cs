// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.MultiPlatform {
  public class MultiPlatformInfo {
    public SolvoVik.Utilities.MultiPlatform.EnumPlatform platform;
    public bool isInit;
  }
}
