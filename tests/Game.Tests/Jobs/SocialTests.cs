// Issue: social, analytics and the other services; Talk and Merch on the main menu.
// SocialController's reports are [Conditional("ENABLE_SOCIAL")]: the player defines it project-wide, so this file does too.
#define ENABLE_SOCIAL

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  /// <summary>
  /// Tests that count entries in the static sent lists read the count first and compare after,
  /// since the lists keep the entries of every earlier test in the process.
  /// </summary>
  public class SocialTests
  {
    /// <summary>What the game logs to the console while the action runs.</summary>
    static string Logged(Action action)
    {
      // Console.Out is process-wide; the finally restores it even when the action throws, and the
      // log is read only afterwards.
      TextWriter console = Console.Out;
      var log = new StringWriter();
      Console.SetOut(log);
      try {
        action();
      }
      finally {
        Console.SetOut(console);
      }
      return log.ToString();
    }

    [Fact]
    public void SignInFromTheRoomHudIsRefusedSoLeaderboardAndAchievementsStayHidden()
    {
      var run = GameRun.NewGameInRoom("mode2");
      int heatmaps = UnityAnalyticsHeatmap.HeatmapEvent.sent.Count;
      string log = Logged(() => {
        run.Click("googleplayBtn");
        run.Key("Leaderboard");
        run.Key("Achievement");
      });
      Assert.Contains("Social: nobody can sign in here", log);
      Assert.DoesNotContain("[leaderboardBtn]", run.Screen);
      Assert.DoesNotContain("[achievementBtn]", run.Screen);
      // Skipping the events counted before leaves those of the three inputs; Single requires
      // exactly one, sent by the room HUD.
      Assert.StartsWith("UI_RoomHUD at", UnityAnalyticsHeatmap.HeatmapEvent.sent.Skip(heatmaps).Single());
    }

    [Fact]
    public void AchievementEarnedByAScanIsKeptAndResentAtTheNextStart()
    {
      // A player past the tutorials who has found four stars.
      var run = GameRun.NewGameInRoom("mode2").ContinueInRoom(player => {
        player.gameProgress.Remove(EnumGameProgress.TUTORIAL_SCAN_AGAIN);
        player.gameProgress.Remove(EnumGameProgress.TUTORIAL_MISSION);
        player.findStarCount = 4;
      });
      run.Click("goToSpaceBtn");
      run.Wait(1f);
      run.PanTo("DeadStarBigRed");
      run.Key("Scan");
      run.Wait(15f);
      Assert.False(SocialController.Instance.socialInfo.achievements[EnumGameCenterAchievemnetId.Achievement_Star_Scan1]);

      // Restart runs inside Logged so that the output of the next start is captured; the report is
      // expected to be sent during that start.
      string log = Logged(() => run.Restart().Wait(3f));
      Assert.Contains("SOCIAL ReportAchievementProgress", log);
      Assert.False(SocialController.Instance.socialInfo.achievements[EnumGameCenterAchievemnetId.Achievement_Star_Scan1]);
    }

    [Fact]
    public void FirstLaunchIsSentOnceAcrossTwoRunsAndPlayTimeIsSavedOnPause()
    {
      Func<int> firstLaunches = () => GameAnalyticsSDK.GameAnalytics.sent.Count(line => line == "design Game:FirstLaunch");
      int before = firstLaunches();
      var run = new GameRun();
      run.Wait(3f);
      // Pausing stores the play time so far, and the next run loads it.
      Engine.Pause(true);

      run.Restart().Wait(3f);
      Assert.Equal(before + 1, firstLaunches());
      // The first run's 3 s plus the second run's 3 s give about 6, so only a play time kept over
      // the restart passes 5.5.
      Assert.True(AnalyticManager.Instance.analyticInfo.playSec > 5.5f);
    }

    [Fact]
    public void FacebookReportsTheAppActivationAtEachStart()
    {
      Func<int> activations = () => Facebook.Unity.FB.sent.Count(line => line == "ActivateApp");
      int before = activations();
      var run = new GameRun();
      run.Wait(1f);
      run.Restart().Wait(1f);
      // Each start sends one activation, so two starts add two.
      Assert.Equal(before + 2, activations());
      Assert.Contains("fb_mobile_activate_app", Facebook.Unity.FB.sent);
    }

    [Fact]
    public void BuildInformationIsReadFromItsResource()
    {
      new GameRun();
      string branch, revision, job, symbols;
      BuildInformationManager.GetBuildInformation(out branch, out revision, out job, out symbols);
      Assert.Equal("main", branch);
      // The symbols read back match the define at the head of this file.
      Assert.Equal("ENABLE_SOCIAL", symbols);
    }

    [Fact]
    public void ForbiddenWordsAreFoundInANameOnceLoaded()
    {
      var run = new GameRun();
      MainController.Instance.InitForbiddenData();
      // The short wait gives the loaded word list time to be in place before the checks.
      run.Wait(0.1f);
      Assert.True(MainController.Instance.CheckIsForbiddenMsg("GM's star"));
      Assert.False(MainController.Instance.CheckIsForbiddenMsg("Lisa's star"));
    }

    [Fact]
    public void TalkOnASaveWhereEarthIsFoundClosesBackToTheMenuMusic()
    {
      var first = new GameRun();
      first.Wait(1f);
      // The first run's save is edited and stored, and the restart loads it, so the menu is built
      // from that changed save.
      SaveInfoManager.Instance.RemoveProgress(EnumGameProgress.INTRO_CUTSCENE);
      SaveInfoManager.Instance.playerInfo.isFoundEarth = true;
      SaveInfoManager.Instance.SaveGame();

      var run = first.Restart();
      run.Wait(3f);
      Assert.DoesNotContain("[merchBtn]", run.Screen);
      run.Click("talkBtn");
      Assert.Contains("avatarName: Boy", run.Screen);
      Assert.Contains("msgText: No more missions. Just me and the stars.", run.Screen);
      run.Click("talk/nextBtn");
      Assert.Contains("avatarName: Lisa", run.Screen);
      // The second Next ends the talk, and the menu's music must be playing again afterwards.
      run.Click("talk/nextBtn");
      Assert.DoesNotContain("msgText", run.Screen);
      AudioSource music = AudioController.Instance.audioManager.bgmAudioSource;
      Assert.Equal(AudioController.Instance.audioBGM.datas[(int)AudioBGM.AudioCallType.BGM_MAINMENU].clip, music.clip);
      Assert.True(music.isPlaying);
      // The menu takes clicks again.
      run.Wait(0.2f);
      run.Click("playBtn");
      run.WaitFor("[mode1]");
    }
  }
}
