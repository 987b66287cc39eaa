// The data prefab MainController instantiates: GoogleDataManager, which reads the data sheets under Resources/GoogleData;
// nothing to wire.
using UnityEngine;
using SolvoVik.Utilities.GoogleData;

public static class GoogleDataPrefab
{
  public static GameObject Build() { return SceneKit.Prefab("GoogleData", p => p.AddComponent<GoogleDataManager>()); }
}
