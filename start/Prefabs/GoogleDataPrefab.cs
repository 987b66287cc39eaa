// Placeholder until the data prefab lands.
using UnityEngine;
using SolvoVik.Utilities.GoogleData;

public static class GoogleDataPrefab
{
  public static GameObject Build() { return SceneKit.Prefab("GoogleData", p => p.AddComponent<GoogleDataManager>()); }
}
