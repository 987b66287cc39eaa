using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.EngineStandIn
{
  public class EventSystemTests
  {
    class ClickRecorder : EventTrigger
    {
      public readonly List<GameObject> clicked = new List<GameObject>();

      public override void OnPointerClick(PointerEventData eventData) { clicked.Add(eventData.pointerCurrentRaycast.gameObject); }
    }

    class KeyRecorder : MonoBehaviour
    {
      public readonly List<string> frames = new List<string>();

      void Update()
      {
        frames.Add((Input.GetKeyDown(KeyCode.Escape) ? "down " : "") + (Input.GetKey(KeyCode.Escape) ? "held" : "")
          + (Input.GetKeyUp(KeyCode.Escape) ? "up" : ""));
      }
    }

    public EventSystemTests()
    {
      UnityEngine.Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      new GameObject("EventSystem").AddComponent<EventSystem>();
    }

    [Fact]
    public void ClickOnChildReachesParentTrigger()
    {
      var parent = new GameObject("panel", typeof(RectTransform));
      var recorder = parent.AddComponent<ClickRecorder>();
      var child = new GameObject("label", typeof(RectTransform));
      child.transform.SetParent(parent.transform);
      child.AddComponent<Text>();

      HostInput.Click(child);

      Assert.Equal(new[] { child }, recorder.clicked);
      Assert.Null(EventSystem.current.currentSelectedGameObject);
    }

    [Fact]
    public void ButtonFiresOnlyWhenActiveAndInteractable()
    {
      var go = new GameObject("button", typeof(RectTransform));
      var button = go.AddComponent<Button>();
      int clicks = 0;
      button.onClick.AddListener(() => clicks++);

      HostInput.Click(go);
      Assert.Equal(1, clicks);
      button.interactable = false;
      HostInput.Click(go);
      HostInput.Submit(go);
      Assert.Equal(1, clicks);
      button.interactable = true;
      go.SetActive(false);
      HostInput.Click(go);
      Assert.Equal(1, clicks);
      go.SetActive(true);
      HostInput.Submit(go);
      Assert.Equal(2, clicks);
    }

    [Fact]
    public void HeldKeyIsDownForOneFrameAndUpAfterRelease()
    {
      var recorder = new GameObject("keys").AddComponent<KeyRecorder>();
      HostInput.Press("Escape", 0.5f);

      UnityEngine.Engine.Run(1f);

      Assert.Equal("down held", recorder.frames[0]);
      Assert.All(recorder.frames.GetRange(1, 14), f => Assert.Equal("held", f));
      Assert.Equal("up", recorder.frames[15]);
      Assert.All(recorder.frames.GetRange(16, 14), f => Assert.Equal("", f));
    }
  }
}
