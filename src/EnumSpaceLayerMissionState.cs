// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EnumSpaceLayerMissionState {
  ALWAYS,
  FINAL_ON,
  FINAL_OFF,
  TUTORIAL,
  FIRST_STAR_TUTORIAL,
}
