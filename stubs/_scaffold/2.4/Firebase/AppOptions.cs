// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Firebase {
  public class AppOptions {
    public Uri DatabaseUrl;
    public string AppId;
    public string ProjectId;
  }
}
