// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Firebase.Messaging {
  public class TokenReceivedEventArgs {
    public string Token;
  }
}
