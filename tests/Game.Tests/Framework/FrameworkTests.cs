// The game's own framework that nearly every file stands on: listeners, roots and singletons.
using System.IO;
using SolvoVik.Utilities;
using UnityEngine;
using Xunit;

namespace Game.Tests.Framework
{
  public class FrameworkTests
  {
    class Root : TSRootBehaviour<Root> { }

    class Service : Singleton<Service> { }

    /// <summary>
    /// Each test resets the engine onto a new random folder under the temp path, so no scene,
    /// singleton or save carries over from another test.
    /// </summary>
    static void Reset() { Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())); }

    [Fact]
    public void ClickAndSubmitReachTheListenersDelegatesThroughTheEventSystem()
    {
      Reset();
      var button = new GameObject("button");
      var label = new GameObject("label");
      label.transform.SetParent(button.transform);
      string heard = null;
      EventTriggerListener.Get(button).onClick = go => heard = "click " + go.name;
      button.Listener().onSubmit = go => heard = "submit " + go.name;

      // The click lands on the child label, yet the button's onClick runs with the button as its
      // argument, so the event climbs from the label to the listener on its parent.
      HostInput.Click(label);
      Assert.Equal("click button", heard);
      HostInput.Submit(button);
      Assert.Equal("submit button", heard);
      // Get and the Listener extension return the same listener, so a delegate set through either
      // one is the one that runs.
      Assert.Same(EventTriggerListener.Get(button), button.Listener());
    }

    [Fact]
    public void RootIsFoundInTheSceneAndSingletonIsMadeOnceForTheRun()
    {
      Reset();
      Engine.RegisterScene(0, "Main", () => new GameObject("root").AddComponent<Root>());
      Engine.Start(0);
      Root first = Root.Instance;
      Assert.Equal("root", first.name);
      Service service = Service.Instance;
      Assert.Same(service, Service.Instance);
      Assert.True(Service.applicationIsInstance);

      // Reloading scene 0 and stepping one frame destroys the old root, which Unity's == null then
      // reports as gone. Root.Instance then finds the new root, while the singleton outlives the
      // reload.
      Application.LoadLevel(0);
      Engine.Step();
      Assert.True(first == null);
      Assert.NotSame(first, Root.Instance);
      Assert.Same(service, Service.Instance);
    }
  }
}
