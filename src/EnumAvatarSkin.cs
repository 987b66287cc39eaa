// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EnumAvatarSkin {
  SKIN_1P,
  SKIN_2P,
  SKIN_3P,
  SKIN_4P,
  SKIN_5P,
  SKIN_6P,
}
