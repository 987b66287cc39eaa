// Issue: new game: language select, the select screen, the demo slide, the difficulty choice, loading, the Game scene.
using System.Collections.Generic;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.MultiPlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Jobs
{
  public class NewGameTests
  {
    [Fact]
    public void NewGameReachesTheRoomAndTheNextRunContinues()
    {
      var run = new GameRun();
      run.Wait(3f);
      run.Click("playBtn");
      run.Click("playBtn");
      // The language choice is written into the save's options the moment it is clicked.
      run.Click("KR");
      Assert.Equal(EnumLanguage.KR, SaveInfoManager.Instance.optionInfo.language);
      run.Click("freeBtn");
      run.WaitFor("[mode1]");
      // On the default mobile platform mode2 is the last difficulty offered. It is stored as PC_3,
      // and PC_3's hint settings become the active ones.
      run.Click("mode2");
      run.WaitFor("noteMsgText: ");
      run.ReadStory();
      run.WaitFor("[goToSpaceBtn]");
      Assert.Equal(EnumDifficultyMode.PC_3, SaveInfoManager.Instance.optionInfo.difficultyMode);
      Assert.Same(GameDataController.Instance.pc3Setting.hintV2Setting, GameDataController.Instance.hintV2Setting);

      var next = run.Restart();
      next.Wait(3f);
      Assert.Contains("continueText: CONTINUE", next.Screen);
    }
  

    /// <summary>
    /// Brings a new run to the moment just after freeBtn, where the difficulty buttons are about to
    /// appear.
    /// </summary>
    static GameRun ToModeChoice()
    {
      var run = new GameRun();
      run.Wait(3f);
      run.Click("playBtn");
      run.Click("EN");
      run.Click("freeBtn");
      return run;
    }

    [Fact]
    public void MouseAndKeyboardPlatformOffersThreeDifficultiesMobileTwo()
    {
      // The default platform offers only mode1 and mode2.
      var run = ToModeChoice();
      run.WaitFor("[mode1]");
      Assert.Contains("[mode2]", run.Screen);
      Assert.DoesNotContain("[mode3]", run.Screen);

      run = new GameRun();
      run.Wait(3f);
      // The platform is switched only after boot. It is set back to MOBILE in finally because it
      // is a static, and a failed assert would otherwise leave PC in place for other tests.
      PlatformManager.nowPlatform = EnumPlatform.PC;
      try {
        run.Click("playBtn");
        run.Click("EN");
        run.Click("freeBtn");
        run.WaitFor("[mode3]");
        run.Click("mode1");
        // On PC a third mode appears, and mode1 there maps to VERY_EASY rather than a PC_ setting.
        Assert.Equal(EnumDifficultyMode.VERY_EASY, SaveInfoManager.Instance.optionInfo.difficultyMode);
      }
      finally {
        PlatformManager.nowPlatform = EnumPlatform.MOBILE;
      }
    }

    [Fact]
    public void LoaderBarSumsTheFontsThenTheLevelUpToFull()
    {
      var run = ToModeChoice();
      run.WaitFor("[mode1]");
      run.Click("mode1");
      var shown = new List<string>();
      // 150 frames are sampled. The loader text is recorded only while it is shown and only when
      // it differs from the last recorded value, so the list holds each distinct step in order.
      for (int frame = 0; frame < 150; frame++)
      {
        Text progress = UIRootController.Instance.loaderCtrl.progressText;
        if (progress.gameObject.activeInHierarchy && (shown.Count == 0 || shown[shown.Count - 1] != progress.text)) shown.Add(progress.text);
        Engine.Step();
      }
      // One preloaded font fills 0.3 of the bar; the level's progress fills up to 0.7 more, then it is full.
      Assert.Equal(new[] { "0%", "30%" }, shown.GetRange(0, 2));
      Assert.Equal("100%", shown[shown.Count - 1]);
      var percents = shown.ConvertAll(p => int.Parse(p.TrimEnd('%')));
      Assert.True(percents.Count > 4, string.Join(" ", shown));
      // Every recorded percent must be higher than the one before it, with more than four steps,
      // and the step before 100% must be at most 93. For example, 0%, 30%, 55%, 80%, 100% passes,
      // while 0%, 30%, 97%, 100% fails the last check.
      for (int i = 1; i < percents.Count; i++) Assert.True(percents[i] > percents[i - 1], string.Join(" ", shown));
      Assert.True(percents[percents.Count - 2] <= 93, string.Join(" ", shown));
    }
  }
}
