using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace Game.Tests
{
  public class AnimatorTests
  {
    class Recorder : StateMachineBehaviour
    {
      internal readonly List<string> events = new List<string>();

      public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
      {
        events.Add("enter " + Name(stateInfo));
      }

      public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
      {
        events.Add("exit " + Name(stateInfo) + (stateInfo.normalizedTime >= 0.999f ? " at 1" : ""));
      }

      static string Name(AnimatorStateInfo info)
      {
        foreach (string name in new[] { "IDLE", "LOCKED", "UNLOCK", "NO MISSION" }) if (info.IsName(name)) return name;
        return "?";
      }
    }

    static Animator NewAnimator(RuntimeAnimatorController controller)
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      var animator = new GameObject("panel").AddComponent<Animator>();
      animator.runtimeAnimatorController = controller.AddBehaviour(new Recorder());
      return animator;
    }

    [Fact]
    public void TriggerNamedLikeAStateEntersItAndTellsTheBehaviour()
    {
      Animator animator = NewAnimator(new RuntimeAnimatorController().AddState("IDLE").AddState("LOCKED"));
      Engine.Step();
      animator.SetTrigger("LOCKED");
      Engine.Step();

      Assert.Equal(new[] { "enter IDLE", "exit IDLE", "enter LOCKED" }, animator.GetBehaviour<Recorder>().events);
      Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("LOCKED"));
    }

    [Fact]
    public void StateWithExitTimeLeavesAfterOneSecond()
    {
      Animator animator = NewAnimator(new RuntimeAnimatorController().AddState("UNLOCK", "NO MISSION").AddState("NO MISSION"));
      Engine.Step();
      for (int i = 0; i < 29; i++) Engine.Step();
      Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("UNLOCK"));

      Engine.Step();
      Assert.Equal(new[] { "enter UNLOCK", "exit UNLOCK at 1", "enter NO MISSION" }, animator.GetBehaviour<Recorder>().events);
    }

    [Fact]
    public void NormalizedTimeReachesOneAfterOneSecond()
    {
      Animator animator = NewAnimator(new RuntimeAnimatorController().AddState("IDLE"));
      Engine.Step();
      Engine.Run(0.5f);
      Assert.Equal(0.5f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
      Engine.Run(0.5f);
      Assert.Equal(1f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
    }

    class Fetcher : MonoBehaviour
    {
      internal readonly List<string> got = new List<string>();

      internal IEnumerator Fetch(string url)
      {
        var www = new WWW(url);
        yield return www;
        got.Add(www.error + "|" + www.text);
      }
    }

    [Fact]
    public void WwwAndWebRequestGetTextAndHttpErrors()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      var probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      string root = "http://127.0.0.1:" + port + "/";
      using (var listener = new HttpListener())
      {
        listener.Prefixes.Add(root);
        listener.Start();
        Task.Run(() => {
          while (listener.IsListening)
          {
            HttpListenerContext context;
            try { context = listener.GetContext(); } catch { return; }
            bool ok = context.Request.Url.AbsolutePath == "/ok";
            byte[] body = Encoding.UTF8.GetBytes(ok ? "hello" : "missing");
            context.Response.StatusCode = ok ? 200 : 404;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
          }
        });
        var fetcher = new GameObject("fetcher").AddComponent<Fetcher>();
        fetcher.StartCoroutine(fetcher.Fetch(root + "ok"));
        fetcher.StartCoroutine(fetcher.Fetch(root + "missing"));
        var request = new UnityWebRequest(root + "missing", "POST") { downloadHandler = new DownloadHandlerBuffer() };
        AsyncOperation sent = request.Send();
        for (int i = 0; i < 300 && (fetcher.got.Count < 2 || !sent.isDone); i++) Engine.Step();

        Assert.Contains("|hello", fetcher.got);
        Assert.Contains("404 Not Found|missing", fetcher.got);
        Assert.False(request.isNetworkError);
        Assert.Equal(404, request.responseCode);
        Assert.Equal("HTTP/1.1 404 Not Found", request.error);
      }
    }
  }
}
