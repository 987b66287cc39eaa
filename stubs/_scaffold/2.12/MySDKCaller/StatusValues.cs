// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MySDKCaller {
  public static class StatusValues {
    public static int totalGold;
    public static string statusText;
  }
}
