// Issue: start the program: boot to the headphones screen and the main menu.
using Xunit;

namespace Game.Tests.Jobs
{
  public class BootTests
  {
    [Fact]
    public void NewSaveShowsTheMainMenuWithPlayAndTheVersion()
    {
      var run = new GameRun();
      run.Wait(5f);
      string screen = run.Screen;
      Assert.Contains("[playBtn]", screen);
      Assert.Contains("playText: PLAY", screen);
      Assert.Contains("versionText: v2.9.0", screen);
      Assert.DoesNotContain("restartBtn", screen);
    }

    [Fact]
    public void SavedGameShowsContinueAndRestart()
    {
      var first = new GameRun();
      first.Wait(1f);
      SaveInfoManager.Instance.RemoveProgress(EnumGameProgress.INTRO_CUTSCENE);
      SaveInfoManager.Instance.SaveGame();

      var run = first.Restart();
      run.Wait(5f);
      string screen = run.Screen;
      Assert.Contains("continueText: CONTINUE", screen);
      Assert.Contains("[restartBtn]", screen);
      Assert.DoesNotContain("playText", screen);
    }
  }
}
