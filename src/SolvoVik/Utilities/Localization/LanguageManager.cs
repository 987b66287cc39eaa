// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Localization {
  public class LanguageManager : Singleton<LanguageManager> {
    public void PreGetSystemLanguage() { throw new System.NotImplementedException(); }
  }
}
