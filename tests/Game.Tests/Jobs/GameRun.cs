// A run of the game as the start joins it: the scenes the start registers, scene 0 loaded, the frame loop driven by
// the test, input as the start's commands give it.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  public sealed class GameRun
  {
    public readonly string dataPath;

    /// <summary>A new run; on a fresh save folder unless one is given (a save left by an earlier run).</summary>
    public GameRun(string dataPath = null)
    {
      this.dataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-" + Path.GetRandomFileName());
      // A new process starts with the game's statics as their initializers leave them.
      typeof(MainController).GetField("isShowHeadphones", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
      Engine.Reset(this.dataPath);
      Scenes.Register();
      Engine.Start(0);
    }

    /// <summary>A new run of the program on the same save folder.</summary>
    public GameRun Restart() { return new GameRun(dataPath); }

    public void Wait(float seconds) { Engine.Run(seconds); }

    /// <summary>What the start's `screen` command prints.</summary>
    public string Screen { get { return Commands.Screen(); } }

    /// <summary>The start's `click NAME [N]`, then one frame.</summary>
    public void Click(string name)
    {
      GameObject target = Commands.FindClickable(name);
      Assert.True(target != null, "nothing to click named " + name + " on:\n" + Screen);
      HostInput.Click(target);
      Engine.Step();
    }

    /// <summary>The start's `key NAME [SECONDS]`, then one frame.</summary>
    public void Key(string name, float seconds = 0f)
    {
      HostInput.Press(name, seconds);
      Engine.Step();
    }

    /// <summary>A new game played from a new save into the room, its opening story read, as the program does it.</summary>
    public static GameRun NewGameInRoom(string mode = "mode1")
    {
      var run = new GameRun();
      run.Wait(3f);
      run.Click("playBtn");
      run.Click("EN");
      run.Click("freeBtn");
      run.WaitFor("[" + mode + "]");
      run.Click(mode);
      run.WaitFor("noteMsgText: ");
      run.ReadStory();
      run.WaitFor("[goToSpaceBtn]");
      return run;
    }

    /// <summary>The next run of this run's save, changed as the game would change it, continued into the room.</summary>
    public GameRun ContinueInRoom(Action<PlayerInfo> change)
    {
      change(SaveInfoManager.Instance.playerInfo);
      SaveInfoManager.Instance.SaveGame();
      GameRun run = Restart();
      run.Wait(3f);
      run.Click("playBtn");
      run.WaitFor("[goToSpaceBtn]");
      return run;
    }

    /// <summary>Reads the story on screen to its end, clicking Next as a player does; done once no dialog has shown for 5 s.</summary>
    public void ReadStory()
    {
      for (float closed = 0f; closed < 5f; closed += 0.5f)
      {
        if (UIRootController.Instance.storyDialogCtrl.gameObject.activeInHierarchy)
        {
          HostInput.Click(Commands.FindClickable("nextBtn"));
          closed = 0f;
        }
        Wait(0.5f);
      }
    }

    /// <summary>Pans with the arrow keys until the star stands in the centre of the view.</summary>
    public void PanTo(string starId)
    {
      SpaceController space = GameController.Instance.spaceCtrl;
      Vector3 target = space.GetStarBaseData(starId).worldPos;
      for (int frame = 0; frame < 900; frame++)
      {
        Vector2 offset = space.coordiateCtrl.GetOffsetFromView(target);
        if (offset.sqrMagnitude < 0.04f) break;
        HostInput.SetAxis("Horizontal", Mathf.Clamp(offset.x * 0.2f, -1f, 1f));
        HostInput.SetAxis("Vertical", Mathf.Clamp(offset.y * 0.2f, -1f, 1f));
        Engine.Step();
      }
      Wait(1f);
    }

    /// <summary>In the telescope's tutorial: moves off its first star, then answers its REPOSITION step, which brings the
    /// view back onto it.</summary>
    public void RepositionToTheTutorialsStar()
    {
      Key("Horizontal", 3.5f);
      Wait(4f);
      Click("repositionBtn");
      Click("confirmBtnYes");
      Wait(2f);
    }

    /// <summary>Waits until the screen shows text, for at most that long.</summary>
    public void WaitFor(string text, float seconds = 10f)
    {
      for (float waited = 0f; waited < seconds && !Screen.Contains(text); waited += Time.Step) Engine.Step();
      Assert.True(Screen.Contains(text), "no \"" + text + "\" on:\n" + Screen);
    }
  }
}
