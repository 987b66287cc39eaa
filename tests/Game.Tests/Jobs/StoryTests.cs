// Issue: the story's path: one played game from the first mission through the detector, the filter, the hints, the
// paywall, Four_3's blackout and the final mission to Earth, the ending and the post-story choice.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  public class StoryTests
  {
    static bool Has(EnumGameProgress progress) { return SaveInfoManager.Instance.CheckProgress(progress); }

    /// <summary>Locks on the star and scans it; a good planet's name is taken.</summary>
    static void Scan(GameRun run, string starId)
    {
      run.PanTo(starId);
      run.Key("Scan");
      for (float waited = 0f; waited < 20f && !run.Screen.Contains("MsgText: "); waited += 0.5f)
      {
        if (run.Screen.Contains("[confirmNameBtnYes]")) run.Click("confirmNameBtnYes");
        run.Wait(0.5f);
      }
      run.ReadStory();
    }

    [Fact]
    public void APlayedGameReachesEveryFeatureThenEarthTheEndingAndTheChoice()
    {
      var run = GameRun.NewGameInRoom();
      // The telescope's tutorial, then the mission list's.
      run.Click("goToSpaceBtn");
      run.RepositionToTheTutorialsStar();
      run.Click("scanMobileCtrl");
      run.Wait(5f);
      run.Key("Horizontal", 0.95f);
      run.Wait(2f);
      run.Click("scanMobileCtrl");
      run.Wait(20f);
      run.WaitFor("missionTutorial: Open your missions.");
      run.Click("missionInfoCollider");
      run.Click("closeBtn");
      for (int step = 0; step < 5; step++) run.Click("tutorialNextBtn");
      run.Click("closeBtn");

      // The first mission's story turns the detector on and sends the player back to the room.
      Scan(run, "M1_UnknownSignal");
      Assert.True(Has(EnumGameProgress.ENABLE_DETECTOR));
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      run.Click("goToSpaceBtn");
      run.WaitFor("idleObj: DETECTOR");
      Assert.False(Has(EnumGameProgress.TUTORIAL_DETECTOR));
      run.PanTo("M1_OceanPlanet");
      Assert.Contains("SIGNAL", run.Screen);

      // The second, a planet to name: the filter, the hints and the target panel's parts.
      Scan(run, "M1_OceanPlanet");
      Assert.Equal("Earthlike-100", SaveInfoManager.Instance.playerInfo.collectionInfos.Single(c => c.starId == "M1_OceanPlanet").planetName);
      run.Click("goToSpaceBtn");
      run.WaitFor("tutorialObj: Try the filter.");
      Assert.Contains("navCoordinateTutorial: Your coordinates.", run.Screen);
      Assert.Contains("targetSectionTutorial: The target's section.", run.Screen);
      run.Key("Filter");
      Assert.False(Has(EnumGameProgress.TUTORIAL_FILTER));
      run.WaitFor("spaceDialogue: SHIP: The target is in the section shown on the panel.", 20f);

      // The third, behind the filter, sets the paywall: only the full game goes on.
      Scan(run, "M1_HiddenSignal");
      run.Click("goToSpaceBtn");
      Assert.Contains("[shopBtn]", run.Screen);
      ShopTests.Paid(() => run.Click("btnBuy"));
      run.ReadStory();
      run.Click("goToSpaceBtn");
      run.Key("Filter");

      // Four_3: the blackout, the room's alert, the final mission and Earth.
      Scan(run, "M4_StrongSignal");
      Assert.Equal(VoltageState.ALERT, SaveInfoManager.Instance.playerInfo.roomVoltageState);
      Assert.True(Object.FindObjectOfType<GlitchEffect>().enabled);
      run.Click("goToSpaceBtn");
      Scan(run, ConstValue.EARTH_STARID);
      Assert.Contains("Earth / Solar System", run.Screen);
      PlayerInfo player = SaveInfoManager.Instance.playerInfo;
      Assert.True(player.isFoundEarth && player.canPlayFreeMode);
      Assert.Equal(ConstValue.EARTH_STORYID, player.lastStoryId);

      run = run.Restart();
      run.Wait(3f);
      run.Click("playBtn");
      run.WaitFor("titleText: After the Story");
      Assert.Empty(UnityEngine.Debug.errors);
    }
  }
}
