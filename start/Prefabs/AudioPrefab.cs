// Placeholder until the audio prefab lands.
using UnityEngine;

public static class AudioPrefab
{
  public static GameObject Build() { return SceneKit.Prefab("AudioCtrl", p => SceneKit.Wire(p.AddComponent<AudioController>())); }
}
