// The engine stand-in's rules that every job rests on: the lifecycle order, coroutines, Instantiate, scene loads.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.EngineStandIn
{
  public class LifecycleTests
  {
    internal static readonly List<string> log = new List<string>();

    class Probe : MonoBehaviour
    {
      public GameObject inside;
      public GameObject outside;
      public List<int> numbers = new List<int>();
      int hidden = 7;
      public int Hidden { get { return hidden; } set { hidden = value; } }
      void Awake() { log.Add("Awake"); }
      void OnEnable() { log.Add("OnEnable"); }
      void Start() { log.Add("Start"); }
      bool updated;
      void Update() { if (!updated) log.Add("Update"); updated = true; }
      void OnDisable() { log.Add("OnDisable"); }
      void OnDestroy() { log.Add("OnDestroy"); }
      public IEnumerator Steps()
      {
        log.Add("step0");
        yield return Nested();
        yield return new WaitForSeconds(1f);
        log.Add("step2 " + Time.time.ToString("0.0"));
        yield return new WaitForEndOfFrame();
        log.Add("step3");
      }
      IEnumerator Nested() { yield return null; log.Add("step1"); }
    }

    static void Reset()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      log.Clear();
    }

    [Fact]
    public void LifecycleRunsInUnityOrderAndDestroyWaitsForTheFrameEnd()
    {
      Reset();
      var probe = new GameObject("probe").AddComponent<Probe>();
      Assert.Equal(new[] { "Awake", "OnEnable" }, log);
      Engine.Step();
      Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update" }, log);
      probe.gameObject.SetActive(false);
      probe.gameObject.SetActive(true);
      Assert.Equal(new[] { "OnDisable", "OnEnable" }, log.GetRange(4, 2));
      Object.Destroy(probe.gameObject);
      Assert.True(probe != null);
      Engine.Step();
      Assert.True(probe == null);
      Assert.Equal(new[] { "OnDisable", "OnDestroy" }, log.GetRange(6, 2));
    }

    [Fact]
    public void CoroutinesNestWaitAndStopWhenTheirObjectIsDeactivated()
    {
      Reset();
      var probe = new GameObject("probe").AddComponent<Probe>();
      Engine.Step();
      log.Clear();
      probe.StartCoroutine(probe.Steps());
      Assert.Equal(new[] { "step0" }, log);
      Engine.Step();
      Assert.Equal("step1", log[1]);
      Engine.Run(1.1f);
      Assert.Equal("step2 1.1", log[2]);
      Assert.Equal("step3", log[3]);

      log.Clear();
      probe.StartCoroutine(probe.Steps());
      probe.gameObject.SetActive(false);
      probe.gameObject.SetActive(true);
      Engine.Run(2f);
      Assert.DoesNotContain("step1", log);
    }

    [Fact]
    public void InstantiateCopiesSerializedFieldsAndPointsInnerReferencesAtTheCopies()
    {
      Reset();
      GameObject outside = new GameObject("outside");
      GameObject prefab = Engine.BuildAsset(() => {
        var root = new GameObject("prefab");
        var probe = root.AddComponent<Probe>();
        probe.inside = new GameObject("inside");
        probe.inside.transform.SetParent(root.transform);
        probe.outside = outside;
        probe.numbers.Add(3);
        probe.Hidden = 9;
        return root;
      });
      Assert.Empty(log);

      Probe copy = Object.Instantiate(prefab).GetComponent<Probe>();
      Assert.Equal("prefab(Clone)", copy.name);
      Assert.Same(copy.transform.Find("inside").gameObject, copy.inside);
      Assert.Same(outside, copy.outside);
      Assert.Equal(new[] { 3 }, copy.numbers);
      Assert.NotSame(prefab.GetComponent<Probe>().numbers, copy.numbers);
      Assert.Equal(7, copy.Hidden);
      Assert.Equal(new[] { "Awake", "OnEnable" }, log);
    }

    [Fact]
    public void LoadLevelReplacesTheSceneButKeepsDontDestroyOnLoad()
    {
      Reset();
      Engine.RegisterScene(0, "A", () => new GameObject("a"));
      Engine.RegisterScene(1, "B", () => new GameObject("b"));
      Engine.Start(0);
      var kept = new GameObject("kept");
      Object.DontDestroyOnLoad(kept);
      AsyncOperation additive = Application.LoadLevelAdditiveAsync("B");
      Engine.Step();
      Assert.False(additive.isDone);
      Engine.Run(1.1f);
      Assert.True(additive.isDone);
      Assert.NotNull(GameObject.Find("a"));
      Assert.NotNull(GameObject.Find("b"));

      Application.LoadLevel(0);
      Engine.Step();
      Assert.NotNull(GameObject.Find("a"));
      Assert.Null(GameObject.Find("b"));
      Assert.NotNull(GameObject.Find("kept"));
    }
  }
}
