// Issue: the telescope: entering the space, panning, locking on and scanning stars, the report, naming, missions,
// reposition, the filter, back to the room, the tutorial and the hints, the story that scans move on; the rules they
// rest on (scan results from the star sheet, tile wrap, lock distance, tutorial levels, hint timing).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  /// <summary>
  /// Most tests build their save through ContinueInRoom, open the telescope, and drive it with
  /// keys, clicks and PanTo. AssertNoException lets a test end with logged errors as long as none
  /// of them is an exception.
  /// </summary>
  public class SpaceTests
  {
    /// <summary>A new game played to the room; with change, the next run of its save changed as the game would.</summary>
    static GameRun InRoom(Action<PlayerInfo> change = null)
    {
      var run = GameRun.NewGameInRoom();
      return change == null ? run : run.ContinueInRoom(change);
    }

    static GameRun InSpace(Action<PlayerInfo> change = null)
    {
      var run = InRoom(change);
      run.Click("goToSpaceBtn");
      // One second lets the space open before the caller acts.
      run.Wait(1f);
      return run;
    }

    /// <summary>The save as the telescope's tutorial leaves it.</summary>
    static void TutorialDone(PlayerInfo player)
    {
      // Only the scan tutorial's flag is removed; TUTORIAL_MISSION stays unless a caller also
      // removes it, as WithMission does.
      player.gameProgress.Remove(EnumGameProgress.TUTORIAL_SCAN_AGAIN);
    }

    /// <summary>The save once the story has given the mission of the star (the mission list's tutorial done).</summary>
    static Action<PlayerInfo> WithMission(string starId, params EnumGameProgress[] progress)
    {
      return player => {
        TutorialDone(player);
        player.gameProgress.Remove(EnumGameProgress.TUTORIAL_MISSION);
        player.gameProgress.AddRange(progress);
        // The mission's id and group are taken from the star sheet's row, so the saved mission
        // agrees with that row.
        MissionData mission = GoogleDataLinker.Instance.starGoogleDataView.GetData(starId).missionData;
        player.missionInfos.Add(new MissionInfo { starId = starId, missionId = mission.missionId, missionGroup = mission.missionGroup });
      };
    }

    static void AssertNoException()
    {
      // Only errors whose text contains "Exception" fail the test; other logged errors are
      // allowed.
      Assert.DoesNotContain(UnityEngine.Debug.errors, e => e.Contains("Exception"));
    }

    [Fact]
    public void TutorialScansADeadStarThenPlanetsAndNamesThem()
    {
      var run = InSpace();
      Assert.Contains("counterText: 3.00", run.Screen);
      Assert.DoesNotContain("[goToSpaceBtn]", run.Screen);
      // Holding right for 3.5 s moves the view away from its start, and that brings up the
      // reposition prompt.
      run.Key("Horizontal", 3.5f);
      run.Wait(4f);
      Assert.Contains("repositionTutorial: REPOSITION brings the telescope back.", run.Screen);

      // The tutorial's question cannot be declined.
      run.Click("repositionBtn");
      run.Click("confirmBtnNo");
      run.Wait(0.5f);
      Assert.Contains("confirmMsgText: Move the telescope back to where it started?", run.Screen);
      // Focus returns to Yes, the only way on.
      Assert.Equal("confirmBtnYes", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject?.name);
      run.Click("confirmBtnYes");
      run.Wait(2f);
      Assert.Contains("teachScanBtnTutorial", run.Screen);
      Assert.Contains("lockText: LOCK", run.Screen);

      run.Click("scanMobileCtrl");
      run.WaitFor("statusText: No life found");
      run.WaitFor("spaceDialogue: SHIP: This star is dead. No planets circle it.");
      Assert.DoesNotContain("teachScanBtnTutorial", run.Screen);

      // A 0.95 s pan from the dead star reaches the tutorial's planet star.
      run.Key("Horizontal", 0.95f);
      run.Wait(2f);
      run.Click("scanMobileCtrl");
      run.WaitFor("percentText: 82%");
      run.WaitFor("spaceDialogue: SHIP: A dark world wrapped in dust. There may be water under its surface.");
      run.WaitFor("Earthlike-1");
      PlayerInfo player = SaveInfoManager.Instance.playerInfo;
      // Only the dead star goes into starInfos; the planet star goes into the collection.
      Assert.Equal(ConstValue.TUTORIAL_SCANFAIL_STARID, player.starInfos.Single().starId);
      Assert.Equal(ConstValue.TUTORIAL_SCANSUCCESS_STARID, player.collectionInfos.Last().starId);

      run.Wait(10f);
      Assert.Contains("[backBtn]", run.Screen);
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_SCAN_AGAIN));
      AssertNoException();
    }

    [Fact]
    public void TutorialQuitAfterTheDeadStarsScanIsFinishedInTheNextRun()
    {
      var run = InSpace();
      // The loop makes two passes. The first scans the dead star in a fresh game; the second
      // restarts mid-tutorial, repositions and scans the same star again.
      for (int runs = 0; runs < 2; runs++)
      {
        if (runs > 0)
        {
          run = run.Restart();
          run.Wait(3f);
          run.Click("playBtn");
          run.WaitFor("[goToSpaceBtn]");
          run.Click("goToSpaceBtn");
          run.Wait(1f);
        }
        run.RepositionToTheTutorialsStar();
        run.Click("scanMobileCtrl");
        run.WaitFor("spaceDialogue: SHIP: This star is dead. No planets circle it.");
      }
      run.Key("Horizontal", 0.95f);
      run.Wait(2f);
      run.Click("scanMobileCtrl");
      run.WaitFor("Earthlike-1");
      run.Wait(10f);
      Assert.Contains("[backBtn]", run.Screen);
      PlayerInfo player = SaveInfoManager.Instance.playerInfo;
      // The repeated scan adds no second star and no second tutorial key.
      Assert.Single(player.starInfos);
      Assert.Single(player.tutorialStarKeys);
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_SCAN_AGAIN));
    }

    [Fact]
    public void ScanInputDoesNothingWhileTheScanButtonIsHidden()
    {
      var run = InSpace();
      run.Wait(1f);
      // At the first tutorial level the scan button is hidden and the key records nothing; after
      // repositioning, the key scans as the button does.
      run.Key("Scan");
      run.Wait(3f);
      Assert.Empty(SaveInfoManager.Instance.playerInfo.starInfos);
      run.RepositionToTheTutorialsStar();
      run.Key("Scan");
      run.WaitFor("statusText: No life found");
      run.WaitFor("spaceDialogue: SHIP: This star is dead. No planets circle it.");
      Assert.DoesNotContain("teachScanBtnTutorial", run.Screen);
      AssertNoException();
    }

    [Fact]
    public void KeysAndDragsPanTheViewAroundSpaceAndTheHudFollows()
    {
      var run = InSpace(TutorialDone);
      Assert.Contains("areaXText: 01", run.Screen);
      // Holding left for 1 s from area 01 shows a heading of 270° while moving; once the view
      // stops, the areas have wrapped to 06 and the heading is gone.
      HostInput.SetAxis("Horizontal", -1f, 1f);
      run.Wait(0.5f);
      Assert.Contains("degreeText: 270°", run.Screen);
      run.Wait(2f);
      Assert.Contains("areaXText: 06", run.Screen);
      Assert.DoesNotContain("degreeText", run.Screen);
      // A finger held to the right of where it touched drags the view right.
      HostInput.Touch(new Vector2(540f, 960f), TouchPhase.Began, 1f);
      run.Wait(0.1f);
      HostInput.Touch(new Vector2(740f, 960f), TouchPhase.Moved, 2f);
      run.Wait(0.5f);
      Assert.Contains("degreeText: 90°", run.Screen);
      run.Wait(3f);
      Assert.Contains("areaXText: 01", run.Screen);
      AssertNoException();
    }

    [Fact]
    public void ScanWithNothingLockedIsRefusedAndGoodPlanetsAreOfferedAName()
    {
      var run = InSpace(TutorialDone);
      run.Key("Scan");
      run.Wait(3f);
      Assert.DoesNotContain("statusText", run.Screen);
      // With nothing locked, no status appears and findStarCount stays at 0.
      Assert.Equal(0, SaveInfoManager.Instance.playerInfo.findStarCount);

      run.PanTo("ExoStarYellow");
      Assert.Contains("lockText: LOCK", run.Screen);
      run.Key("Scan");
      run.WaitFor("percentText: 77%");
      run.WaitFor("confirmName: Earthlike-100");
      // Yes keeps the offered name, and the restart below shows both the name and renameStarCount
      // as saved.
      run.Click("confirmNameBtnYes");
      run.WaitFor("spaceDialogue: SHIP: A warm ocean planet circling a yellow star.");
      run.WaitFor("Earthlike-100 / 0101-001");
      AssertNoException();

      run = run.Restart();
      run.Wait(3f);
      PlayerInfo player = SaveInfoManager.Instance.playerInfo;
      Assert.Equal(1, player.renameStarCount);
      Assert.Equal("Earthlike-100", player.collectionInfos.Single(c => c.starId == "ExoStarYellow").planetName);
    }

    [Fact]
    public void MissionListWalksThroughItsTutorialOnce()
    {
      var run = InSpace(player => {
        WithMission("M1_UnknownSignal")(player);
        // The flag is added back after WithMission removed it, so the mission list's tutorial
        // runs.
        player.gameProgress.Add(EnumGameProgress.TUTORIAL_MISSION);
      });
      run.WaitFor("missionTutorial: Open your missions.");
      run.Click("missionInfoCollider");
      Assert.Contains("missionText: Unknown Signal  X 01  Y ?? / Find the source of the signal in section A1.", run.Screen);
      run.Click("closeBtn");
      // While the tutorial runs, closeBtn leaves the list open; after the five Next steps it
      // closes the list and the flag is cleared.
      Assert.Contains("missionText", run.Screen);
      for (int step = 0; step < 5; step++) run.Click("tutorialNextBtn");
      run.Click("closeBtn");
      Assert.DoesNotContain("missionText", run.Screen);
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_MISSION));

      run.Key("Mission");
      Assert.Contains("missionText: Unknown Signal", run.Screen);
      Assert.DoesNotContain("tutorialNextBtn", run.Screen);
      AssertNoException();
    }

    [Fact]
    public void RepositionAsksFirstThenPutsTheViewBack()
    {
      var run = InSpace(TutorialDone);
      run.Key("Horizontal", 3f);
      run.Wait(4f);
      Assert.Contains("areaXText: 02", run.Screen);
      run.Click("repositionBtn");
      // Outside the tutorial No is accepted and the view stays in area 02, while Yes brings it
      // back to 01.
      run.Click("confirmBtnNo");
      run.Wait(1f);
      Assert.DoesNotContain("confirmMsgText", run.Screen);
      Assert.Contains("areaXText: 02", run.Screen);
      run.Click("repositionBtn");
      run.Click("confirmBtnYes");
      run.Wait(2f);
      Assert.Contains("areaXText: 01", run.Screen);
      AssertNoException();
    }

    [Fact]
    public void FilterShowsItsStarsOnceTheStoryHasUnlockedIt()
    {
      var run = InSpace(player => {
        TutorialDone(player);
        player.gameProgress.Remove(EnumGameProgress.TUTORIAL_MISSION);
        player.gameProgress.Add(EnumGameProgress.ENABLE_FILTER);
      });
      run.WaitFor("tutorialObj: Try the filter.");
      Assert.Contains("offObj: FILTER OFF", run.Screen);
      run.PanTo("S_Special_CatsEye");
      // With the filter off the filter star cannot be locked; turning the filter on both locks it
      // and clears TUTORIAL_FILTER.
      Assert.DoesNotContain("lockText", run.Screen);
      run.Key("Filter");
      run.Wait(1.5f);
      Assert.Contains("onObj: FILTER ON", run.Screen);
      Assert.DoesNotContain("Try the filter.", run.Screen);
      Assert.Contains("lockText: LOCK", run.Screen);
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_FILTER));
      AssertNoException();
    }

    [Fact]
    public void BackButtonReturnsToTheRoom()
    {
      var run = InSpace(TutorialDone);
      run.WaitFor("[backBtn]");
      run.Click("backBtn");
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      Assert.DoesNotContain("[scanMobileCtrl]", run.Screen);
      run.Click("goToSpaceBtn");
      run.WaitFor("[backBtn]");
      AssertNoException();
    }

    [Fact]
    public void DetectorAndSectionHintLeadToTheMissionStar()
    {
      var run = InSpace(WithMission("M1_UnknownSignal", EnumGameProgress.ENABLE_DETECTOR, EnumGameProgress.HINT_SECTION));
      run.WaitFor("normalObj: SIGNAL");
      run.WaitFor("areaText: Section A1");
      HostInput.SetAxis("Horizontal", -1f, 1f);
      run.WaitFor("spaceDialogue: SHIP: The target is in the section shown on the panel. Check the coordinates.", 15f);
      Assert.Contains("repositionTutorial", run.Screen);
      run.PanTo("M1_UnknownSignal");
      // Once the view is on the target, the detector switches to SIGNAL CLOSE and the ship says
      // so.
      Assert.Contains("closeObj: SIGNAL CLOSE", run.Screen);
      Assert.Contains("spaceDialogue: SHIP: Signal detected. The target is very close.", run.Screen);
      AssertNoException();
    }

    [Fact]
    public void DetectorMarksStandOverTheTargetAndItsConfusingStars()
    {
      var run = InSpace(WithMission("M1_UnknownSignal", EnumGameProgress.ENABLE_DETECTOR));
      run.WaitFor("normalObj: SIGNAL");
      // The target at (6, 7); the stars that may confuse it: within 5.4 across and 9.6 up or down, on any star layer.
      Vector3[] stars = { new Vector3(6f, 7f, 0f), new Vector3(8f, 3f, 0f), new Vector3(4f, 0f, 0f), new Vector3(3f, 11f, 0f),
        new Vector3(5f, 4f, 0f) };
      RectTransform target = UIRootController.Instance.spaceHUDCtrl.detectorCtrl.targetRectTransform;
      // GetComponentsInChildren includes the target's own RectTransform, so marks counts it too.
      // There must be one to three marks, each sitting on a different star of the list.
      RectTransform[] marks = target.GetComponentsInChildren<RectTransform>();
      Assert.Equal(stars[0], target.position);
      Assert.InRange(marks.Length, 1, 3);
      Assert.Equal(marks.Length, marks.Select(mark => Array.IndexOf(stars, mark.position)).Where(i => i >= 0).Distinct().Count());
      run.PanTo("M1_UnknownSignal");
      // After PanTo the view is centred on the target, so its mark lies within 0.2 of the origin.
      Assert.InRange(target.position.magnitude, 0f, 0.2f);
      AssertNoException();
    }

    // The rules the jobs rest on.

    [Fact]
    public void ScanScreenShowsWhatTheStarSheetSays()
    {
      var run = InSpace(TutorialDone);
      UIStarScanController scan = UIRootController.Instance.spaceHUDCtrl.GetComponentInChildren<UIStarScanController>(true);
      StarGoogleDataView sheet = GoogleDataLinker.Instance.starGoogleDataView;
      int ended = 0;

      // ShowEffect calls its last argument once the effect ends, and ended counts those calls.
      scan.ShowEffect(null, sheet.GetData("ExoStarYellow"), () => ended++);
      run.WaitFor("statusText: Planets found");
      run.WaitFor("percentText: 77%");
      Assert.Equal(5, scan.exos.Count(e => e.gameObject.activeSelf));
      run.Wait(5f);
      Assert.Equal(1, ended);

      // The scored planet may sit in any slot of the scan, past the count of good ones too; a slot the scan lacks finds
      // no life.
      StarGoogleData data = sheet.GetData("ExoStarYellow");
      // planetNumber counts from 1, so planetGood + 1 moves the score into slot planetGood of
      // exos, which counts from 0, past the good planets.
      data.planetNumber = data.planetGood + 1;
      scan.ShowEffect(null, data, () => ended++);
      run.WaitFor("statusText: Planets found");
      Assert.Equal(0.77f, scan.exos[data.planetNumber - 1].percentValue);
      run.Wait(5f);
      // Count + 1 names no slot at all, so the scan finds no life; by then ended has reached 3.
      data.planetNumber = scan.exos.Count + 1;
      scan.ShowEffect(null, data, () => ended++);
      run.WaitFor("statusText: No life found");
      run.Wait(3f);
      Assert.Equal(3, ended);

      var signal = new GameObject("signal").AddComponent<StarBase>();
      signal.starBaseData = new StarBaseData { worldPos = new Vector3(6f, 27f, 0f) };
      scan.ShowEffect(signal, sheet.GetData("M1_UnknownSignal"), () => ended++);
      run.WaitFor("statusText: Unknown signal");
      // Only the first four characters of the graph text are fixed; any three capitals may follow
      // them.
      Assert.Matches("graphCText: 0103[A-Z]{3}", run.Screen);
      run.Wait(3f);
      Assert.Equal(4, ended);
    }

    [Fact]
    public void LayersWrapTheirTilesAroundTheView()
    {
      var run = InSpace(TutorialDone);
      SpaceLayerBase layer = GameController.Instance.spaceCtrl.spaceLayerBases[0];
      Assert.Equal(40f, layer.tiles[2].verticals[0].transform.localPosition.x);
      layer.transform.localPosition = new Vector3(5f, 0f, 0f);
      run.Wait(0.1f);
      // Moving the layer 5 right moves these verticals back by 60, from 40 to -20.
      Assert.All(layer.tiles[2].verticals, tile => Assert.Equal(-20f, tile.transform.localPosition.x));
      layer.transform.localPosition = new Vector3(-45f, -65f, 0f);
      run.Wait(0.2f);
      // Moving the layer to (-45, -65) brings them back to 40 and puts tiles[0]'s first vertical
      // at y 80.
      Assert.All(layer.tiles[2].verticals, tile => Assert.Equal(40f, tile.transform.localPosition.x));
      Assert.Equal(80f, layer.tiles[0].verticals[0].transform.localPosition.y);
    }

    [Fact]
    public void StarsOfAWrappedTileLockAtOnce()
    {
      var run = InSpace(TutorialDone);
      // DeadStarPlanetGrey lies at (35, 65), the short way left and down at (-25, -15): the keys cross the bottom edge,
      // then the left one 1.6 after the stars were last refreshed by distance, and stop 5.4 after it.
      HostInput.SetAxis("Vertical", -1f, 3.5f);
      run.Wait(1f);
      HostInput.SetAxis("Horizontal", -1f, 5.5f);
      run.Wait(7f);
      run.PanTo("DeadStarPlanetGrey");
      Assert.Contains("lockText: LOCK", run.Screen);
      // After both wraps the star still locks, and it is the lock target.
      Assert.Equal("DeadStarPlanetGrey", GameController.Instance.lockTarget.starBaseData.starId);
    }

    [Fact]
    public void StarsLockOnOnlyWithinTheLockDistance()
    {
      var run = InSpace(TutorialDone);
      SpaceLayerBase layer = GameController.Instance.spaceCtrl.spaceLayerBases[0];
      // ExoStarYellow lies at (8, 3): 1.1 from the centre, then 0.9.
      layer.transform.localPosition = new Vector3(-6.9f, -3f, 0f);
      run.Wait(0.5f);
      // No lock at 1.1 but a lock at 0.9 puts the lock distance between those two values.
      Assert.DoesNotContain("lockText", run.Screen);
      layer.transform.localPosition = new Vector3(-7.1f, -3f, 0f);
      run.Wait(0.5f);
      Assert.Contains("lockText: LOCK", run.Screen);
      Assert.Equal("ExoStarYellow", GameController.Instance.lockTarget.starBaseData.starId);
    }

    [Theory]
    [InlineData(EnumTutorialLv.MOVE, "counterText", "[repositionBtn]")]
    [InlineData(EnumTutorialLv.REPOSITION, "[repositionBtn]", "[scanMobileCtrl]")]
    [InlineData(EnumTutorialLv.SCAN, "teachScanBtnTutorial", "[backBtn]")]
    [InlineData(EnumTutorialLv.SCAN_AGAIN, "[scanMobileCtrl]", "teachScanBtnTutorial")]
    [InlineData(EnumTutorialLv.MAX, "[backBtn]", "counterText")]
    public void EachTutorialLevelShowsItsPartOfTheHud(EnumTutorialLv level, string shown, string hidden)
    {
      var run = InSpace();
      // Show sets the HUD for the given level directly, whatever the save holds; each data row
      // names one element shown at that level and one that is hidden.
      UIRootController.Instance.spaceHUDCtrl.Show(true, level);
      run.Wait(1f);
      Assert.Contains(shown, run.Screen);
      Assert.DoesNotContain(hidden, run.Screen);
    }

    [Fact]
    public void GuidedHintGrowsWithTheSearchTimeAndTellsOfItWhileAway()
    {
      var run = InSpace(WithMission("M1_UnknownSignal"));
      run.WaitFor("missionLoadText: M1-2-1");
      Engine.Pause(true);
      NotificationController notifications = MainController.Instance.notificationCtrl;
      // Pausing during a search schedules one notification about five minutes ahead, 4.9 to 5.1
      // minutes from now, and resuming removes it.
      Assert.Equal("The target's direction is known. Come and look.", notifications.scheduled.Single().message);
      Assert.InRange((notifications.scheduled.Single().fireTime - DateTime.UtcNow).TotalMinutes, 4.9, 5.1);
      Engine.Pause(false);
      Assert.Empty(notifications.scheduled);

      // Normal mode: state 2 after 60 to 90 s of search shows the direction, state 3 after as long again the guide.
      run.Wait(59f);
      Assert.DoesNotContain("targetDegreeText", run.Screen);
      // No direction shows at 59 s, but it does at 59 + 32 = 91 s, past the 90 s bound; the guide
      // comes after 91 s more, 182 s in all.
      run.Wait(32f);
      Assert.Contains("targetDegreeText: 41°", run.Screen);
      Assert.DoesNotContain("[guideBtn]", run.Screen);
      run.Wait(91f);
      run.Click("guideBtn");
      run.Wait(1f);
      Assert.Contains("lockText: LOCK", run.Screen);
      // Clicking the guide leaves the target locked and the guide button hidden.
      Assert.DoesNotContain("[guideBtn]", run.Screen);
    }
  }
}
