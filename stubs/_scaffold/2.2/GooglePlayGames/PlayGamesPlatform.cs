// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GooglePlayGames {
  public class PlayGamesPlatform {
    public GooglePlayGames.BasicApi.Events.IEventsClient Events;
    public static GooglePlayGames.PlayGamesPlatform Instance;
    public bool IsAuthenticated() { throw new System.NotImplementedException(); }
  }
}
