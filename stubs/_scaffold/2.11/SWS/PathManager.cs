// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SWS {
  public class PathManager {
    public Vector3[] GetPathPoints(bool p0) { throw new System.NotImplementedException(); }
  }
}
