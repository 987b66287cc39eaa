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
      // Five seconds of frames are run before the screen is read, enough to pass boot and reach
      // the main menu.
      run.Wait(5f);
      string screen = run.Screen;
      Assert.Contains("[playBtn]", screen);
      Assert.Contains("playText: PLAY", screen);
      Assert.Contains("versionText: v2.9.0", screen);
      Assert.DoesNotContain("restartBtn", screen);
      // The view's half-width on the portrait screen: 9.6 * 1080 / 1920.
      Assert.Equal(5.4f, CameraGroupController.Instance.camWidthSize, 3);
    }

    [Fact]
    public void SavedGameShowsContinueAndRestart()
    {
      var first = new GameRun();
      first.Wait(1f);
      // Clearing INTRO_CUTSCENE progress and saving gives the restarted run a save that, as the
      // asserts show, counts as a game in progress. The menu then offers continue and restart
      // instead of play.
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
