// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.GoogleData {
  public class GoogleDataBase<T> : ScriptableObject {
    public List<T> datas = new List<T>();
  }
}
