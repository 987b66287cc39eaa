// Issue: web services: the remote settings and discount labels, the survey, through the web server stand-in as the proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  /// <summary>
  /// xUnit makes a new instance for each test, so every test gets its own server and proxy swap,
  /// and Dispose undoes them afterwards.
  /// </summary>
  public class WebTests : IDisposable
  {
    /// <summary>
    /// Serves files from the test output folder; the port the server actually got is read from
    /// server.port after Start.
    /// </summary>
    readonly WebServer server = new WebServer(AppContext.BaseDirectory, 0);
    /// <summary>
    /// DefaultProxy is process-wide, so the value in place before the swap is kept for Dispose to
    /// restore.
    /// </summary>
    readonly IWebProxy standardProxy = HttpClient.DefaultProxy;

    public WebTests()
    {
      server.Start();
      // Routes requests that use HttpClient's default proxy through the local server.
      HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.port, true);
    }

    public void Dispose()
    {
      server.Stop();
      HttpClient.DefaultProxy = standardProxy;
    }

    /// <summary>
    /// Saves isFoundEarth and restarts, so the next run loads the flag from disk at launch; the
    /// survey tests then wait for the survey on that run.
    /// </summary>
    static GameRun RunWhereEarthIsFound()
    {
      var first = new GameRun();
      first.Wait(0.1f);
      SaveInfoManager.Instance.playerInfo.isFoundEarth = true;
      SaveInfoManager.Instance.SaveGame();
      return first.Restart();
    }

    [Fact]
    public void MainMenuReadsTheRemoteSettingsAndDiscountLabels()
    {
      var run = new GameRun();
      run.Wait(2f);
      Assert.Equal(100f, GameSettingController.Instance.surveyShowPercent);
      Assert.True(GameSettingController.Instance.enableRedeem);
      // The expected values are those in GameSetting.json in the test output folder, which the
      // server serves.
      Assert.Equal("SAVE 30%", GameSettingController.Instance.discountSetting["Pack_MakoNote"]);
    }

    [Fact]
    public void SurveyShowsTheServersTextsOnceAndOkOpensItsLinkForTheGameGroup()
    {
      GameRun run = RunWhereEarthIsFound();
      run.WaitFor("titleText: Player Survey");
      Assert.Contains("okText: Answer", run.Screen);
      run.Click("btnOk");
      Assert.Contains("http://redirect.studio.example/OurGamesRedirect.html?game=Survey_2&l=EN&platform=Mobile", Application.openedURLs);
      Assert.DoesNotContain("Player Survey", run.Screen);

      run = run.Restart();
      run.Wait(4f);
      // A second run after answering does not show the survey again.
      Assert.DoesNotContain("Player Survey", run.Screen);
    }

    [Fact]
    public void SurveyShowsTheLocalizedTextsWhenTheServerIsDownAndNoGoesOn()
    {
      GameRun run = RunWhereEarthIsFound();
      run.Wait(1f);
      // The server is stopped after the run has started, so the survey falls back to the localized
      // texts ("Survey", "Sure") instead of the served ones.
      server.Stop();
      run.WaitFor("titleText: Survey");
      Assert.Contains("okText: Sure", run.Screen);
      run.Click("btnNo");
      Assert.DoesNotContain("titleText: Survey", run.Screen);
      Assert.Empty(Application.openedURLs);
    }

    [Fact]
    public void SurveyWhoseServerHidesAButtonIsStillAnsweredByItsKey()
    {
      // A new folder holding only a copy of the settings file, plus a survey file rewritten on
      // each loop pass.
      string folder = Directory.CreateTempSubdirectory().FullName;
      File.Copy(Path.Combine(AppContext.BaseDirectory, "GameSetting.json"), Path.Combine(folder, "GameSetting.json"));
      var hiding = new WebServer(folder, 0);
      hiding.Start();
      // This replaces the proxy set by the constructor; Dispose still restores the one saved at
      // construction.
      HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + hiding.port, true);
      try {
        foreach (string button in new[] { "No", "Yes" }) {
          // For "No" the file holds {"EN": {"UISurvey_No": ""}}, an empty text for that one
          // button.
          File.WriteAllText(Path.Combine(folder, "SurveySetting.json"), "{\"EN\": {\"UISurvey_" + button + "\": \"\"}}");
          GameRun run = RunWhereEarthIsFound();
          run.WaitFor("titleText: Survey");
          // The hidden button's key, Cancel for No and Submit for Yes, must still close the
          // dialog.
          run.Key(button == "No" ? "Cancel" : "Submit");
          Assert.DoesNotContain("titleText: Survey", run.Screen);
        }
      }
      finally { hiding.Stop(); }
    }
  }
}
