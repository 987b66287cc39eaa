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
      // The new game is played into the room first, so the restarted run starts on a save that
      // already has progress.
      var run = GameRun.NewGameInRoom().Restart();
      run.Wait(3f);
      run.Click("playBtn");
      // Continue skips the language screen and the difficulty choice. No EN button follows the
      // click, and the room is reached without any mode buttons.
      Assert.DoesNotContain("[EN]", run.Screen);
      run.WaitFor("[goToSpaceBtn]");
      Assert.DoesNotContain("[mode1]", run.Screen);
    }

    [Fact]
    public void QuitAsksThenNoStaysAndYesEndsTheProgram()
    {
      var run = new GameRun();
      run.Wait(3f);
      // Escape on the main menu and the Quit key both open the same quit confirmation. No closes
      // it and leaves the engine running.
      run.Key("Escape");
      run.WaitFor("confirmMsgText: Quit the game?");
      run.Click("confirmBtnNo");
      run.Wait(0.5f);
      Assert.DoesNotContain("confirmMsgText", run.Screen);
      Assert.False(Engine.HasQuit);

      run.Key("Quit");
      run.WaitFor("confirmMsgText: Quit the game?");
      run.Click("confirmBtnYes");
      // Yes ends the program within the single frame that Click steps, with no further wait.
      Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void RestartAsksThenNoKeepsTheGameAndYesEmptiesTheSaveForANewGame()
    {
      var run = GameRun.NewGameInRoom().Restart();
      run.Wait(3f);
      run.Click("restartBtn");
      run.WaitFor("confirmMsgText: ");
      run.Click("confirmBtnNo");
      run.Wait(0.5f);
      Assert.Contains("continueText: CONTINUE", run.Screen);

      run.Click("restartBtn");
      run.WaitFor("confirmMsgText: ");
      run.Click("confirmBtnYes");
      // After Yes the save is emptied. The menu shows PLAY again, mission group M1_2 is no longer
      // recorded, and the difficulty is back to NA, its value before any choice is made.
      run.Wait(2f);
      Assert.Contains("playText: PLAY", run.Screen);
      Assert.DoesNotContain("[restartBtn]", run.Screen);
      Assert.False(SaveInfoManager.Instance.CheckMissionGroup("M1_2"));
      Assert.Equal(EnumDifficultyMode.NA, SaveInfoManager.Instance.optionInfo.difficultyMode);
    }

    [Fact]
    public void AfterTheStoryPlayAsksForTheEndingOrFreePlayAndEachReachesTheRoomWithItsState()
    {
      var run = GameRun.NewGameInRoom();
      // Setting canPlayFreeMode and saving makes later runs ask for a post-story mode after Play,
      // instead of going straight to the room.
      SaveInfoManager.Instance.playerInfo.canPlayFreeMode = true;
      SaveInfoManager.Instance.SaveGame();
      // mode2 runs first and gives free play: FREE_MODE progress and STABLE voltage. The next
      // restart then tries mode1, which ends with the NORMAL post mode, FREE_MODE unset and ALERT
      // voltage.
      foreach (string choice in new[] { "mode2", "mode1" })
      {
        run = run.Restart();
        run.Wait(3f);
        run.Click("playBtn");
        run.WaitFor("titleText: ");
        run.Click(choice);
        run.WaitFor("[goToSpaceBtn]");
        PlayerInfo player = SaveInfoManager.Instance.playerInfo;
        bool isFree = choice == "mode2";
        Assert.Equal(isFree ? EnumPostMode.FREE : EnumPostMode.NORMAL, player.postMode);
        Assert.Equal(isFree, SaveInfoManager.Instance.CheckProgress(EnumGameProgress.FREE_MODE));
        Assert.Equal(isFree ? VoltageState.STABLE : VoltageState.ALERT, player.roomVoltageState);
      }
    }

    [Fact]
    public void BackKeyInTheTelescopeAsksThenReloadsTheMainMenu()
    {
      var run = GameRun.NewGameInRoom();
      run.Click("goToSpaceBtn");
      run.Wait(2f);
      run.Key("Quit");
      run.WaitFor("confirmMsgText: ");
      run.Click("confirmBtnYes");
      run.Wait(3f);
      Assert.Contains("continueText: CONTINUE", run.Screen);
      // Confirming back from the telescope reloads the main menu, whose scene has no
      // GameController object.
      Assert.Null(GameObject.Find("GameController"));
    }
  }
}
