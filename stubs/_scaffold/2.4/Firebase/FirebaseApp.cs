// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Firebase {
  public class FirebaseApp {
    public Firebase.AppOptions Options;
    public static Firebase.DependencyStatus CheckDependencies() { throw new System.NotImplementedException(); }
    public static Firebase.FirebaseApp DefaultInstance;
    public static Firebase.LogLevel LogLevel;
  }
}
