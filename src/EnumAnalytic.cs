// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum EnumAnalytic {
  AboutUs,
  RoomButton,
  SubMission,
  SpaceButton,
  Option,
  Database,
  MenuButton,
  Game,
  SpaceEvents,
  IAP,
  Scan,
  Talk,
}
