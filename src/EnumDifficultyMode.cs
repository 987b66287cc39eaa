// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EnumDifficultyMode {
  HARD,
  VERY_EASY,
  EASY,
  PC_2,
  PC_3,
  NA,
  BOOK,
  EASY2,
  HARD2,
  NONE,
}
