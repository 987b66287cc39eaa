// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.Localization {
  public enum EnumLanguage {
    CHT,
    CHS,
    JP,
    KR,
    EN,
    JP_SWITCH,
  }
}
