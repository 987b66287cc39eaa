// SocialController's reports are [Conditional("ENABLE_SOCIAL")]: the player defines it project-wide, so this file does too.
#define ENABLE_SOCIAL

using System.IO;
using System.Linq;
using Opus.Encodings;
using SolvoVik.Utilities.Save;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class RecordTests
  {
    static void NewRun(string dir)
    {
      Engine.Reset(dir);
      SaveHelper.Instance.Initialize(new SaveEncoder());
      SaveInfoManager.Instance.LoadGame();
    }

    [Fact]
    public void OnceOnlyEventIsSentOnceAcrossRunsAndPlayTimeIsKeptOnPause()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      int before = Facebook.Unity.FB.sent.Count(line => line == "fb_mobile_purchase");
      NewRun(dir);
      AnalyticManager.Instance.LoadAnalyticInfo();
      AnalyticManager.Instance.LogFbEventPurchased();
      Engine.Run(2f);
      Engine.Pause(true);

      NewRun(dir);
      AnalyticManager.Instance.LoadAnalyticInfo();
      AnalyticManager.Instance.LogFbEventPurchased();

      Assert.Equal(before + 1, Facebook.Unity.FB.sent.Count(line => line == "fb_mobile_purchase"));
      Assert.True(AnalyticManager.Instance.analyticInfo.playSec >= 1.9f);
    }

    [Fact]
    public void AchievementReachedWhileNobodyIsSignedInStaysPendingInTheSavedRecord()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      NewRun(dir);
      SocialController.Instance.Initialize();
      SocialController.Instance.ReportCompleteZone(EnumMissionLevel.M1);

      NewRun(dir);
      SocialController.Instance.Initialize();
      SocialController.Instance.ResendAchievements();

      bool accepted;
      Assert.True(SocialController.Instance.socialInfo.achievements.TryGetValue(EnumGameCenterAchievemnetId.Achievement_Complete_Zone1, out accepted));
      Assert.False(accepted);
    }
  }
}
