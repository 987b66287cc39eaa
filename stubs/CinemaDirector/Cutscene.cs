// Stand-in for Cinema Director's Cutscene: Play runs for Duration seconds of simulated time, then raises CutsceneFinished; Skip ends it at once and raises it, Stop ends it at once.
using System;
using UnityEngine;

namespace CinemaDirector
{
  public class Cutscene : MonoBehaviour
  {
    /// <summary>The cutscene's length in seconds of game time; the host sets it (0 = it finishes on the next frame).</summary>
    public float Duration;

    bool playing;
    int playFrame;
    double runningTime;

    public event EventHandler CutsceneFinished;

    public void Play()
    {
      playing = true;
      playFrame = Time.frameCount;
      runningTime = 0;
    }

    public void Skip()
    {
      if (!playing) return;
      Finish();
    }

    public void Stop()
    {
      playing = false;
    }

    void Update()
    {
      if (!playing || Time.frameCount <= playFrame) return;
      runningTime += Time.deltaTime;
      if (runningTime + 1e-5 >= Duration) Finish();
    }

    void Finish()
    {
      playing = false;
      if (CutsceneFinished != null) CutsceneFinished(this, EventArgs.Empty);
    }
  }
}
