// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.MultiPlatform {
  public static class PlatformManager {
    public static SolvoVik.Utilities.MultiPlatform.EnumPlatform nowPlatform;
    public static void Init(OPUSPlatformFetcher p0) { throw new System.NotImplementedException(); }
  }
}
