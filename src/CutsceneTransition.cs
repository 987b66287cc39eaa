// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutsceneTransition : UnityEngine.MonoBehaviour {
  public Color gameFadeInColor;
  public Color gameFadeOutColor;
  public Color movieFadeInColor;
  public Color movieFadeOutColor;
  public float gameFadeInTime;
  public float gameFadeOutTime;
  public float movieFadeInTime;
  public float movieFadeOutTime;
}
