using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Tweening
{
  public class TweenTests
  {
    static void NewRun()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
    }

    [Fact]
    public void RelativeFromMoveJumpsAwayAndLandsBackOnStartWithOneOnComplete()
    {
      NewRun();
      Transform button = new GameObject("button").transform;
      button.localPosition = new Vector3(5f, 1f, 0f);
      int completed = 0;
      button.DOLocalMoveX(2f, 1f).SetRelative(true).From().OnComplete(() => completed++);

      Assert.Equal(7f, button.localPosition.x, 3);
      Engine.Run(0.5f);
      Assert.InRange(button.localPosition.x, 5.01f, 6.99f);
      Engine.Run(0.7f);
      Assert.Equal(5f, button.localPosition.x, 3);
      Assert.Equal(1f, button.localPosition.y, 3);
      Engine.Run(0.5f);
      Assert.Equal(1, completed);
    }

    [Fact]
    public void YoyoTwiceGoesThereAndBackWithAStepCompleteForEachLoop()
    {
      NewRun();
      Transform cam = new GameObject("cam").transform;
      int steps = 0, completed = 0;
      cam.DOLocalMove(new Vector3(1f, 2f, 0f), 0.5f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutSine).SetRelative(true)
        .OnStepComplete(() => steps++).OnComplete(() => completed++);

      Engine.Run(0.6f);
      Assert.Equal(1, steps);
      Assert.InRange(cam.localPosition.y, 1.6f, 1.99f);
      Engine.Run(0.6f);
      Assert.Equal(2, steps);
      Assert.Equal(1, completed);
      Assert.Equal(0f, cam.localPosition.x, 3);
      Assert.Equal(0f, cam.localPosition.y, 3);
    }

    [Fact]
    public void KillStopsTheTweenWithoutOnComplete()
    {
      NewRun();
      CanvasGroup group = new GameObject("panel").AddComponent<CanvasGroup>();
      int completed = 0;
      Tweener fade = group.DOFade(0f, 1f).OnComplete(() => completed++);

      Engine.Run(0.5f);
      fade.Kill();
      float alpha = group.alpha;
      Engine.Run(1f);
      Assert.InRange(alpha, 0.01f, 0.99f);
      Assert.Equal(alpha, group.alpha);
      Assert.Equal(0, completed);
    }

    [Fact]
    public void TextIsTypedInAndCompleteShowsItAll()
    {
      NewRun();
      Text msg = new GameObject("msg").AddComponent<Text>();
      int started = 0, completed = 0;
      Tweener typing = msg.DOText("Hello, stars", 1f).SetAutoKill(true).OnStart(() => started++).OnComplete(() => completed++);

      Engine.Step();
      Assert.Equal(1, started);
      Engine.Run(0.2f);
      Assert.NotEqual(string.Empty, msg.text);
      Assert.NotEqual("Hello, stars", msg.text);
      Assert.StartsWith(msg.text, "Hello, stars");
      int typed = msg.text.Length;
      Engine.Run(0.2f);
      Assert.True(msg.text.Length > typed);

      typing.Complete();
      Assert.Equal("Hello, stars", msg.text);
      Assert.Equal(1, completed);
      Engine.Run(1f);
      Assert.Equal("Hello, stars", msg.text);
      Assert.Equal(1, completed);
    }

    [Fact]
    public void SequenceRunsJoinedTweensTogetherThenTheCallbackThenTheNextAppended()
    {
      NewRun();
      var log = new List<string>();
      float a = 0f, b = 0f;
      Sequence seq = DOTween.Sequence();
      seq.Append(DOVirtual.Float(0f, 1f, 0.5f, v => a = v).OnComplete(() => log.Add("a")));
      seq.Join(DOVirtual.Float(0f, 2f, 0.5f, v => b = v).OnComplete(() => log.Add("b")));
      seq.AppendCallback(() => log.Add("callback"));
      seq.Append(DOVirtual.Float(1f, 0f, 0.5f, v => a = v).OnComplete(() => log.Add("a back")));

      Engine.Run(0.3f);
      Assert.InRange(a, 0.01f, 0.99f);
      Assert.InRange(b, 0.01f, 1.99f);
      Assert.Empty(log);
      Engine.Run(0.5f);
      Assert.Equal(new[] { "a", "b", "callback" }, log);
      Assert.InRange(a, 0.01f, 0.99f);
      Engine.Run(0.5f);
      Assert.Equal(new[] { "a", "b", "callback", "a back" }, log);
      Assert.Equal(0f, a, 3);
    }
  }
}
