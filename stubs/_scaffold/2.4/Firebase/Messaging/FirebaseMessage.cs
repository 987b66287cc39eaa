// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Firebase.Messaging {
  public class FirebaseMessage {
    public Firebase.Messaging.FirebaseNotification Notification;
    public TimeSpan TimeToLive;
    public bool NotificationOpened;
    public byte[] RawData;
    public string CollapseKey;
    public string Error;
    public string ErrorDescription;
    public string From;
    public string MessageId;
    public string MessageType;
    public string Priority;
    public string To;
  }
}
