/*
 * Drives the input manager singleton through simulated key presses and engine time. A held button
 * raises its event only on the frame it goes down. The back key reaches only the handler
 * registered last, and pushed selections come back in reverse order. The two helper components
 * copy how the game's dialogs and pollers use the manager, so the tests exercise the same
 * registration order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Platform
{
  public class PlatformControllerManagerTests
  {
    /// <summary>A dialog as the game's dialogs do it: its back handler is registered while it is enabled.</summary>
    class BackDialog : MonoBehaviour
    {
      public int backs;

      void OnEnable() { PlatformControllerManager.Instance.RegisterOnBackDown(OnBack); }

      void OnDisable()
      {
        // applicationIsInstance is checked first, so disabling a dialog when no manager instance
        // exists does not go through Instance.
        if (PlatformControllerManager.applicationIsInstance) PlatformControllerManager.Instance.DeregisterOnBackDown(OnBack);
      }

      void OnBack(bool isDown) { backs++; }
    }

    class BackKeyPoller : MonoBehaviour
    {
      public int downs;

      /// <summary>
      /// Polled each fixed step, so over the 1.5 s run a count of 1 shows AndroidBackBtnDown was
      /// true on one step only while Escape was held.
      /// </summary>
      void FixedUpdate()
      {
        if (PlatformControllerManager.Instance.AndroidBackBtnDown()) downs++;
      }
    }

    public PlatformControllerManagerTests()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
    }

    [Fact]
    public void HeldButtonRaisesItsEventOnceOnTheDownFrame()
    {
      var isDowns = new List<bool>();
      int settings = 0;
      PlatformControllerManager.Instance.onShopDown += isDown => isDowns.Add(isDown);
      PlatformControllerManager.Instance.onSettingDown += isDown => settings++;
      BackKeyPoller poller = new GameObject("poller").AddComponent<BackKeyPoller>();

      HostInput.Press("Shop", 1f);
      HostInput.Press("Escape", 1f);
      Engine.Run(1.5f);
      // Shop is held for 1 s and a single true is expected, with no repeat while held and no entry
      // for the release.
      Assert.Equal(new[] { true }, isDowns);
      Assert.Equal(1, poller.downs);
      // Escape is expected to reach the back poll only and not raise onSettingDown.
      Assert.Equal(0, settings);

      // A fresh press after the first hold has ended raises the event again, bringing the list to
      // two.
      HostInput.Press("Shop");
      Engine.Run(0.2f);
      Assert.Equal(2, isDowns.Count);
    }

    [Fact]
    public void BackGoesOnlyToTheDialogOnTop()
    {
      // OnEnable runs on AddComponent, so room registers first and top second, and back goes to
      // the later one.
      BackDialog room = new GameObject("option").AddComponent<BackDialog>();
      BackDialog top = new GameObject("notification").AddComponent<BackDialog>();

      HostInput.Press("Cancel");
      Engine.Run(0.1f);
      Assert.Equal(0, room.backs);
      Assert.Equal(1, top.backs);

      // Disabling top deregisters it in OnDisable, so the next back falls through to room.
      top.gameObject.SetActive(false);
      HostInput.Press("Cancel");
      Engine.Run(0.1f);
      Assert.Equal(1, room.backs);
      Assert.Equal(1, top.backs);
    }

    [Fact]
    public void PopSelectsWhatEachPushSaved()
    {
      EventSystem eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
      PlatformControllerManager manager = PlatformControllerManager.Instance;
      manager.eventSystem = eventSystem;
      GameObject play = new GameObject("play", typeof(RectTransform), typeof(Button));
      GameObject shopClose = new GameObject("shopClose", typeof(RectTransform), typeof(Button));
      GameObject confirmYes = new GameObject("confirmYes", typeof(RectTransform), typeof(Button));

      // Trace: play is saved by the first push and shopClose by the second. Each pop then restores
      // the latest saved one, shopClose and then play.
      manager.SetSelectObject(play);
      manager.PushSelectObject();
      manager.SetSelectObject(shopClose);
      manager.PushSelectObject();
      manager.SetSelectObject(confirmYes);
      Assert.Same(confirmYes, eventSystem.currentSelectedGameObject);

      manager.PopSelectObject();
      Assert.Same(shopClose, eventSystem.currentSelectedGameObject);
      manager.PopSelectObject();
      Assert.Same(play, eventSystem.currentSelectedGameObject);
    }
  }
}
