// Scene 0, "Main", as the editor would have saved it: MainController with its prefabs, the EventSystem,
// GoogleAnalyticsChecker, the main camera and UIRootController with its screens (blank art).
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class MainScene
{
  public static void Build()
  {
    var camera = new GameObject("Main Camera", typeof(Camera));
    camera.tag = "MainCamera";
    var eventSystem = new GameObject("EventSystem", typeof(EventSystem)).GetComponent<EventSystem>();

    var analytics = new GameObject("GoogleAnalyticsChecker").AddComponent<GoogleAnalyticsChecker>();
    analytics.defaultPrefab = SceneKit.Prefab("GAv4", p => p.AddComponent<GoogleAnalyticsV4>());

    BuildUIRoot();

    var main = new GameObject("MainController").AddComponent<MainController>();
    main.eventSystem = eventSystem;
    main.googleDataPrefab = GoogleDataPrefab.Build();
    main.gameDataPrefab = GameDataPrefab.Build();
    main.solarCtrlPrefab = SceneKit.Prefab("SolarCtrl", p => p.AddComponent<SolarInfoController>());
    main.audioCtrlPrefab = AudioPrefab.Build();
    main.IAPAndroidKey = string.Empty;
    SceneKit.Wire(main);
  }

  static void BuildUIRoot()
  {
    var root = SceneKit.Make("UIRoot", null, typeof(Canvas), typeof(UIRootController)).GetComponent<UIRootController>();
    var fade = SceneKit.Make("fade", root.transform, typeof(CanvasGroup), typeof(Image));
    root.fadeGroup = fade.GetComponent<CanvasGroup>();
    root.fadeImg = fade.GetComponent<Image>();
    root.fadeGroup.alpha = 0f;
    fade.SetActive(false);
    root.notificationFullPrefab = SceneKit.Prefab<UINotificationFullController>("notificationFull");
    SceneKit.Wire(root);
    // Screens wait hidden until they are shown; the headphones screen shows at once.
    foreach (Transform screen in root.transform)
    {
      if (screen != root.headphonesCtrl.transform) screen.gameObject.SetActive(false);
    }
  }
}
