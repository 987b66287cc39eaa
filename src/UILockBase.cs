// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILockBase : TSBaseBehaviour {
  public void EffectLock(bool p0, Transform p1) { throw new System.NotImplementedException(); }
  public void SetDefColor() { throw new System.NotImplementedException(); }
  public void SetLockColor() { throw new System.NotImplementedException(); }
}
