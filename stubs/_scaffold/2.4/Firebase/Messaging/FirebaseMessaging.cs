// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Firebase.Messaging {
  public static class FirebaseMessaging {
    public static EventHandler<Firebase.Messaging.MessageReceivedEventArgs> MessageReceived;
    public static EventHandler<Firebase.Messaging.TokenReceivedEventArgs> TokenReceived;
    public static void Subscribe(string p0) { throw new System.NotImplementedException(); }
  }
}
