// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EnumProduct {
  FULL_GAME,
  MAX,
  PACK_MAKONOTE,
  PACK_MAKOINSIST,
  PACK_PLANETDREAM,
}
