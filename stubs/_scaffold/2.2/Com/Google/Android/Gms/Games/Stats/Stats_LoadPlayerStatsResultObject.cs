// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Google.Android.Gms.Games.Stats {
  public class Stats_LoadPlayerStatsResultObject {
  }
}
