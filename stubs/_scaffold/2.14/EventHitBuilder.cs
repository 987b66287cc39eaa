// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventHitBuilder {
  public EventHitBuilder SetEventAction(string p0) { throw new System.NotImplementedException(); }
  public EventHitBuilder SetEventCategory(string p0) { throw new System.NotImplementedException(); }
  public EventHitBuilder SetEventLabel(string p0) { throw new System.NotImplementedException(); }
  public EventHitBuilder SetEventValue(long p0) { throw new System.NotImplementedException(); }
}
