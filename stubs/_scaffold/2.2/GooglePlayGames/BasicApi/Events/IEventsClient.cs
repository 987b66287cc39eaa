// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GooglePlayGames.BasicApi.Events {
  public interface IEventsClient {
    void IncrementEvent(string p0, uint p1);
  }
}
