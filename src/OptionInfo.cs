using System;
using SolvoVik.Utilities.Localization;

/// <summary>
/// The player's options, saved apart from the game so that a restart keeps them. A new
/// OptionInfo has no difficulty chosen yet (NA), music and sound on; its language is set by
/// SaveInfoManager from the system language.
/// </summary>
[Serializable]
public class OptionInfo {
  public EnumDifficultyMode difficultyMode = EnumDifficultyMode.NA;
  public EnumLanguage language;
  public bool enableMusic = true;
  public bool enableSound = true;
  public bool isAskSurvey = false;
}
