// The start: the host's part. It registers the scenes, loads scene 0, runs the frame loop in real time until the
// game quits, and turns the commands typed on standard input into input for the engine.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
  public static int Main(string[] args)
  {
    Scenes.Register();
    Engine.Start(0);
    var lines = new BlockingCollection<string>();
    var reader = new Thread(() => {
      string line;
      while ((line = Console.ReadLine()) != null) lines.Add(line);
      lines.CompleteAdding();
    }) { IsBackground = true };
    reader.Start();

    var clock = Stopwatch.StartNew();
    long frame = 0;
    float waitUntil = 0f;
    while (!Engine.HasQuit)
    {
      string command;
      while (Time.unscaledTime >= waitUntil && lines.TryTake(out command))
      {
        waitUntil = Commands.Run(command);
      }
      if (lines.IsCompleted && lines.Count == 0 && Time.unscaledTime >= waitUntil) break;
      Engine.Step();
      frame++;
      TimeSpan due = TimeSpan.FromSeconds(frame / 30.0) - clock.Elapsed;
      if (due > TimeSpan.Zero) Thread.Sleep(due);
    }
    return 0;
  }
}
