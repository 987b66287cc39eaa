// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionInfo {
  public EnumDifficultyMode difficultyMode;
  public SolvoVik.Utilities.Localization.EnumLanguage language;
  public bool enableMusic;
  public bool enableSound;
  public bool isAskSurvey;
}
