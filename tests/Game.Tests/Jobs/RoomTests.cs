// Issue: the ship's room: the HUD, the props' and the pet's stories, About Us, the database, the hero's skin, room
// moves and tiles, the story triggers and room cutscenes; the story sheet's rules (ALERT variants, once-only rows).
using System;
using System.Collections.Generic;
using System.Linq;
using SolvoVik.Utilities;
using UnityAnalyticsHeatmap;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  public class RoomTests
  {
    /// <summary>Reads the story shown to its end, through the cutscenes between its rows: each row's text once typed
    /// out (Next completes the typing, the next Next goes on).</summary>
    static List<string> Read(GameRun run)
    {
      var texts = new List<string>();
      // Reading stops after 3 seconds of 0.1 s waits with no dialog showing. A shown dialog resets
      // the gap, so shorter cutscenes between rows do not end the read early.
      for (float gap = 0f; gap < 3f; gap += 0.1f)
      {
        if (!UIRootController.Instance.storyDialogCtrl.gameObject.activeInHierarchy)
        {
          run.Wait(0.1f);
          continue;
        }
        gap = 0f;
        // The first Next finishes the typing, so the full row is on screen when it is read; the
        // second Next moves on.
        run.Click("nextBtn");
        // Takes the first dialog or note line of the screen and keeps everything after its first
        // ": ", so a row that itself contains ": " stays whole.
        texts.Add(run.Screen.Split('\n').First(l => l.StartsWith("dialogMsgText: ") || l.StartsWith("noteMsgText: ")).Split(new[] { ": " }, 2, StringSplitOptions.None)[1]);
        run.Click("nextBtn");
      }
      return texts;
    }

    static List<string> ReadStory(GameRun run, string storyId, bool isMainStory)
    {
      bool done = false;
      // Starts the story directly through the game controller. The callback sets done, which
      // proves the story had finished by the time reading stopped.
      GameController.Instance.CheckStoryProgress(storyId, () => done = true, isMainStory);
      List<string> texts = Read(run);
      Assert.True(done);
      return texts;
    }

    [Fact]
    public void HudCountsNewEntriesAndItsKeysOpenItsScreens()
    {
      var run = GameRun.NewGameInRoom();
      // The new game leaves one new database entry. Opening the database clears the count from the
      // HUD.
      Assert.Contains("databaseNewCnt: 1", run.Screen);
      // The Database key toggles the database screen. It hides goToSpaceBtn while open and brings
      // it back when closed.
      run.Key("Database");
      Assert.Contains("[entry0]", run.Screen);
      Assert.DoesNotContain("[goToSpaceBtn]", run.Screen);
      run.Key("Database");
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      Assert.DoesNotContain("databaseNewCnt", run.Screen);
      run.Key("AboutUs");
      Assert.Contains("[FacebookBtn]", run.Screen);
    }

    [Fact]
    public void PropsTellTheirStoriesToTheEnd()
    {
      var run = GameRun.NewGameInRoom();
      run.Click("Prop_Telescope");
      // Each prop's story is a single row, and no Next button remains once it is read.
      Assert.Equal(new[] { "The telescope. It has seen more stars / than anyone." }, Read(run));
      Assert.DoesNotContain("[nextBtn]", run.Screen);
      run.Click("Prop_Photo");
      Assert.Contains("dialogAvatarName: Boy", run.Screen);
      Assert.Equal(new[] { "A photo of the two of us, taken before / the launch." }, Read(run));
      // Reading props does not set TUTORIAL_ROOMPROP. The social info records each prop story in
      // the order read, and the room camera can still move afterwards.
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP));
      Assert.Equal(new[] { "Prop_Telescope", "Prop_Photo" }, SocialController.Instance.socialInfo.propStoryIds);
      Assert.True(GameController.Instance.roomCtrl.canMoveCamera);
    }

    [Fact]
    public void PetWalksByItselfAndTellsItsStory()
    {
      var run = GameRun.NewGameInRoom();
      Transform pet = GameObject.Find("Pet").transform;
      float x = pet.localPosition.x;
      run.Wait(5f);
      // Five seconds without input are enough for the pet to change its x position by itself.
      Assert.NotEqual(x, pet.localPosition.x);
      run.Click("Pet");
      Assert.Equal(new[] { "Hey, buddy. Are you hungry?" }, Read(run));
    }

    [Fact]
    public void AboutUsOpensFromTheHudAndItsPropAndLinksOut()
    {
      var run = GameRun.NewGameInRoom();
      run.Click("AboutUsBtn");
      run.Click("TwitterBtn");
      // Application.openedURLs records each opened link, so the Twitter link must be the last
      // entry.
      Assert.Equal(ConstValue.TWITTER_LINK, Application.openedURLs.Last());
      // The Cancel key closes About Us. The Prop_AboutUs prop opens it again, and its own close
      // button shuts it without leaving the Facebook button behind.
      run.Key("Cancel");
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      run.Click("Prop_AboutUs");
      Assert.DoesNotContain("[goToSpaceBtn]", run.Screen);
      run.Click("aboutUs/closeBtn");
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      Assert.DoesNotContain("[FacebookBtn]", run.Screen);
    }

    [Fact]
    public void DatabaseListsTheCollectionAndKeepsItSeen()
    {
      // The added collection entry is marked new, so the HUD counts two new entries: the departure
      // memory and this one.
      var run = GameRun.NewGameInRoom().ContinueInRoom(player => player.collectionInfos.Add(new CollectionInfo {
        collectionId = "T_AtlasDebris_Dark", starId = "T_AtlasDebris_Dark", planetName = "Earthlike-1", systemName = "Atlas", isNew = true }));
      Assert.Contains("databaseNewCnt: 2", run.Screen);
      run.Click("databaseBtn");
      Assert.Contains("entry0: Memory: Departure", run.Screen);
      Assert.Contains("entry1: Earthlike-1 / Atlas", run.Screen);
      // Opening entry1 shows its description. Closing the database clears the new count, and that
      // seen state is saved, so no newMark shows on the next run.
      run.Click("entry1");
      Assert.Contains("descriptionText: A dark world wrapped in dust.", run.Screen);
      run.Click("database/closeBtn");
      Assert.DoesNotContain("databaseNewCnt", run.Screen);

      run = run.Restart();
      run.Wait(3f);
      run.Click("playBtn");
      run.WaitFor("[goToSpaceBtn]");
      run.Click("databaseBtn");
      Assert.DoesNotContain("newMark", run.Screen);
    }

    [Fact]
    public void HeroWearsTheEquippedFashion()
    {
      var run = GameRun.NewGameInRoom();
      var skin = GameObject.Find("HeroSkin").GetComponent<SpriteRenderer>();
      Assert.Equal("Hero_Skin1P", skin.sprite.name);
      // Owning SKIN_2P in the save makes the continued run dress the hero in Hero_Skin2P.
      run.ContinueInRoom(player => player.products[EnumProduct.SKIN_2P] = true);
      Assert.Equal("Hero_Skin2P", GameObject.Find("HeroSkin").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void RoomMovesByKeysWithinItsEdgesAndTilesTakeClicks()
    {
      var run = GameRun.NewGameInRoom();
      Transform layer = GameObject.Find("RoomLayer").transform;
      // A negative RoomVertical axis moves the layer above y 3. A positive one then brings it
      // back, and it stops at 0, its edge, however long the axis is held.
      HostInput.SetAxis("RoomVertical", -1f, 2f);
      run.Wait(3f);
      float y = layer.position.y;
      Assert.True(y > 3f, "moved to " + y);
      HostInput.SetAxis("RoomVertical", 1f, 10f);
      run.Wait(15f);
      Assert.Equal(0f, layer.position.y, 1);

      // While a prop's story is open the room ignores the axis and stays at 0.
      run.Click("Prop_Telescope");
      HostInput.SetAxis("RoomVertical", -1f, 2f);
      run.Wait(2f);
      Assert.Equal(0f, layer.position.y, 1);
      Read(run);

      // Clicking the last room's tile sends a heatmap event whose name starts with UI_RoomClick.
      run.Click(ConstValue.LASTROOM_NAME);
      Assert.StartsWith("UI_RoomClick", HeatmapEvent.sent.Last());
    }

    [Fact]
    public void NewGamesOpeningShowsTheHeroineInHerCutsceneAndGivesItsMission()
    {
      var run = GameRun.NewGameInRoom();
      Assert.NotNull(GameObject.Find("Heroine"));
      // The first room cutscene carries a CutsceneCallback, and the main camera is still enabled
      // after the opening.
      Assert.NotNull(GameObject.Find("RoomCutscenes").GetComponent<RoomCutsceneCtrl>().cutscenes[0].GetComponent<CutsceneCallback>());
      Assert.True(Camera.main.enabled);

      run = run.Restart();
      run.Wait(3f);
      // After the restart the save holds One_1 as the last story and mission group M1_2, with
      // INTRO_CUTSCENE and HEROINE_SHOW unset. No logged error may mention an exception.
      Assert.Equal("One_1", SaveInfoManager.Instance.playerInfo.lastStoryId);
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.INTRO_CUTSCENE));
      Assert.False(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.HEROINE_SHOW));
      Assert.True(SaveInfoManager.Instance.CheckMissionGroup("M1_2"));
      Assert.DoesNotContain(UnityEngine.Debug.errors, e => e.Contains("Exception"));
    }

    [Fact]
    public void RowsThatMadeTheirProgressAreReadOnce()
    {
      // The opening was read as the new game started; its rows that made progress are not read again.
      var run = GameRun.NewGameInRoom();
      // One_1 read again gives only the one row that made no progress. Four_3 gives three rows the
      // first time and two the next, because a row that made progress is read only once.
      Assert.Equal(new[] { "Another day at the telescope. Somewhere / out there is a planet like Earth." }, ReadStory(run, "One_1", true));
      Assert.Equal(3, ReadStory(run, "Four_3", true).Count);
      Assert.Equal(2, ReadStory(run, "Four_3", true).Count);
    }

    [Fact]
    public void StoryTriggersSetTheRoomAndPropsWithStateTellTheirAlertStory()
    {
      var run = GameRun.NewGameInRoom();
      // Four_3 sets ALERT voltage, the last BGM for both room and space, and FINAL_MISSION
      // progress, and puts the first room in its ALERT animator state. A prop with an ALERT row
      // then tells that row, while one without keeps its usual text.
      ReadStory(run, "Four_3", true);
      PlayerInfo player = SaveInfoManager.Instance.playerInfo;
      Assert.Equal(VoltageState.ALERT, player.roomVoltageState);
      Assert.Equal(AudioBGM.AudioCallType.BGM_LAST, player.currentRoomBGM);
      Assert.Equal(AudioBGM.AudioCallType.BGM_LAST, player.currentSpaceBGM);
      Assert.True(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.FINAL_MISSION));
      Assert.True(GameObject.Find(ConstValue.FIRSTROOM_NAME).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ALERT"));
      run.Click("Prop_Telescope");
      Assert.Equal(new[] { "The lens is flickering. The power isn't / stable." }, Read(run));
      run.Click("Prop_Photo");
      Assert.Equal(new[] { "A photo of the two of us, taken before / the launch." }, Read(run));

      // Last_1 restores STABLE voltage, allows free play, moves the hero into the last room and
      // the room layer to y 38.4, and props tell their normal stories again.
      ReadStory(run, "Last_1", true);
      Assert.Equal(VoltageState.STABLE, player.roomVoltageState);
      Assert.True(player.canPlayFreeMode);
      Assert.Equal(ConstValue.LASTROOM_NAME, GameObject.Find("Hero").transform.parent.name);
      Assert.Equal(38.4f, GameObject.Find("RoomLayer").transform.position.y, 1);
      run.Click("Prop_Telescope");
      Assert.Equal(new[] { "The telescope. It has seen more stars / than anyone." }, Read(run));
    }
  }
}
