// Issue: continue, restart, quit, the post-story mode choice, back to the menu.
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  public class MenuTests
  {
    [Fact]
    public void ContinueLoadsTheSavedGameWithoutTheNewGameScreens()
    {
      var run = GameRun.NewGameInRoom().Restart();
      run.Wait(3f);
      run.Click("playBtn");
      Assert.DoesNotContain("[EN]", run.Screen);
      run.WaitFor("[goToSpaceBtn]");
      Assert.DoesNotContain("[mode1]", run.Screen);
    }

    [Fact]
    public void QuitAsksThenNoStaysAndYesEndsTheProgram()
    {
      var run = new GameRun();
      run.Wait(3f);
      run.Key("Escape");
      run.WaitFor("confirmMsgText: Quit the game?");
      run.Click("confirmBtnNo");
      run.Wait(0.5f);
      Assert.DoesNotContain("confirmMsgText", run.Screen);
      Assert.False(Engine.HasQuit);

      run.Key("Quit");
      run.WaitFor("confirmMsgText: Quit the game?");
      run.Click("confirmBtnYes");
      Assert.True(Engine.HasQuit);
    }
  }
}
