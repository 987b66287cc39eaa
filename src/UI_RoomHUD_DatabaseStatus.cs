// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_RoomHUD_DatabaseStatus : UnityEngine.MonoBehaviour {
  public void DataNew(bool p0) { throw new System.NotImplementedException(); }
}
