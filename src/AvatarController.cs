// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AvatarController : UnityEngine.MonoBehaviour {
  public void PlayAni(string p0) { throw new System.NotImplementedException(); }
}
