// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Save {
  public class SaveHelper : SolvoVik.Utilities.Singleton<SaveHelper> {
    public T LoadFile<T>(string p0) { throw new System.NotImplementedException(); }
    public void Initialize(Opus.Encodings.SaveEncoder p0) { throw new System.NotImplementedException(); }
    public void SaveFile<T>(T p0, string p1) { throw new System.NotImplementedException(); }
  }
}
