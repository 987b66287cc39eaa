// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EnumMissionLevel {
  M1,
  M2,
  M3,
  M4,
  M5,
}
