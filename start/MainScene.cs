// Scene 0, "Main", as the editor would have saved it: MainController with its prefabs, the EventSystem, the cameras
// under CameraGroupController, GoogleAnalyticsChecker and UIRootController with its screens (blank art). Objects
// wake in the order they are made here: MainController makes the game data that the cameras read when they wake.
using Colorful;
using SolvoVik.Utilities.Tools;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class MainScene
{
  public static void Build()
  {
    // The GameAnalytics settings asset: the build's version for each platform (iOS, Android).
    GameAnalyticsSDK.GameAnalytics.SettingsGA.Build = new[] { CurrentVersion.displayVersion, CurrentVersion.displayVersion };
    var eventSystem = new GameObject("EventSystem", typeof(EventSystem)).GetComponent<EventSystem>();

    var main = new GameObject("MainController").AddComponent<MainController>();
    main.eventSystem = eventSystem;
    main.googleDataPrefab = GoogleDataPrefab.Build();
    main.gameDataPrefab = GameDataPrefab.Build();
    main.solarCtrlPrefab = SceneKit.Prefab("SolarCtrl", p => p.AddComponent<SolarInfoController>());
    main.audioCtrlPrefab = AudioPrefab.Build();
    main.IAPAndroidKey = string.Empty;
    SceneKit.Wire(main);

    BuildCameras();

    var analytics = new GameObject("GoogleAnalyticsChecker").AddComponent<GoogleAnalyticsChecker>();
    analytics.defaultPrefab = SceneKit.Prefab("GAv4", p => p.AddComponent<GoogleAnalyticsV4>());
    // Inits the Facebook SDK, or reports the app's activation again when scene 0 reloads.
    new GameObject("FacebookHelper").AddComponent<Socializations.FacebookHelper>();

    BuildUIRoot();
  }

  static void BuildCameras()
  {
    var group = new GameObject("Cameras").AddComponent<CameraGroupController>();
    var mainCam = new GameObject("Main Camera", typeof(Camera), typeof(PhysicsRaycaster), typeof(ChannelMixer), typeof(RadialBlur),
      typeof(DoubleVision), typeof(HueSaturationValue), typeof(GlobalCameraShaker), typeof(GlobalCameraDrift), typeof(GlitchEffect),
      typeof(DirectionalBlur), typeof(BlurOptimized));
    mainCam.tag = "MainCamera";
    mainCam.transform.SetParent(group.transform, false);
    mainCam.transform.localPosition = new Vector3(0, 0, ConstValue.Cam_Z);
    var uiCam = new GameObject("UI Camera", typeof(Camera), typeof(GlitchEffect));
    uiCam.tag = "UICamera";
    uiCam.transform.SetParent(group.transform, false);
    group.cacheUICam = uiCam.GetComponent<Camera>();
    group.raycaseter = mainCam.GetComponent<PhysicsRaycaster>();
    foreach (Camera camera in group.GetComponentsInChildren<Camera>()) camera.orthographicSize = 9.6f;
  }

  static void BuildUIRoot()
  {
    var root = SceneKit.Make("UIRoot", null, typeof(Canvas), typeof(UIRootController)).GetComponent<UIRootController>();
    var fade = SceneKit.Make("fade", root.transform, typeof(CanvasGroup), typeof(Image));
    root.fadeGroup = fade.GetComponent<CanvasGroup>();
    root.fadeImg = fade.GetComponent<Image>();
    root.fadeGroup.alpha = 0f;
    root.notificationFullPrefab = SceneKit.Prefab<UINotificationFullController>("notificationFull");
    // Each button holds its label.
    SceneKit.Nest(root.notificationFullPrefab.btnOk, root.notificationFullPrefab.okText);
    SceneKit.Nest(root.notificationFullPrefab.btnNo, root.notificationFullPrefab.noText);
    MenuUI.Build(root);
    RoomUI.Build(root);
    SpaceUI.Build(root);
    ShopUI.Build(root);
    OptionUI.Build(root);
    SceneKit.Wire(root);
    // Screens wait hidden until they are shown; the headphones screen shows at once.
    foreach (Transform screen in root.transform)
    {
      if (screen != root.headphonesCtrl.transform) screen.gameObject.SetActive(false);
    }
  }
}
