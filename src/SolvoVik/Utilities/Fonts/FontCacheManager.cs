// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Fonts {
  public class FontCacheManager : UnityEngine.MonoBehaviour {
    public SolvoVik.Utilities.Fonts.PreLoadFont[] preLoadFonts;
    public bool CheckPreLoadDone() { throw new System.NotImplementedException(); }
    public void StartPreLoadFonts(string p0) { throw new System.NotImplementedException(); }
  }
}
