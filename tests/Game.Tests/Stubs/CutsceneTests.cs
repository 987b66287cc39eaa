using System.IO;
using CinemaDirector;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class CutsceneTests
  {
    int finished;

    Cutscene NewCutscene(float duration)
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      var cutscene = new GameObject("cutscene").AddComponent<Cutscene>();
      cutscene.Duration = duration;
      cutscene.CutsceneFinished += (sender, e) => finished++;
      Engine.Step();
      return cutscene;
    }

    [Fact]
    public void PlayFinishesOnceAfterItsDuration()
    {
      Cutscene cutscene = NewCutscene(2f);
      cutscene.Play();
      Engine.Run(2f - 1f / 30f);
      Assert.Equal(0, finished);

      Engine.Step();
      Assert.Equal(1, finished);
      Engine.Run(3f);
      Assert.Equal(1, finished);
    }

    [Fact]
    public void StopEndsItAtOnce()
    {
      Cutscene cutscene = NewCutscene(1f);
      cutscene.Play();
      Engine.Run(0.5f);
      cutscene.Stop();
      Engine.Run(2f);
      Assert.Equal(0, finished);
    }
  }
}
