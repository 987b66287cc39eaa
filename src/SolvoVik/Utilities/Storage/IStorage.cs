// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Storage {
  public interface IStorage {
    string GetString(string p0, string p1);
    void Save();
    void SetString(string p0, string p1);
  }
}
