// Stand-in for the Firebase SDK's messaging: topic subscriptions are kept and logged; with no server, no token or message ever arrives.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Firebase.Messaging
{
  public static class FirebaseMessaging
  {
    /// <summary>Every topic subscribed to (read by tests).</summary>
    internal static readonly List<string> sent = new List<string>();

    public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

    public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

    public static void Subscribe(string topic)
    {
      sent.Add(topic);
      Debug.Log("[FirebaseMessaging] subscribed to topic " + topic);
    }
  }

  public sealed class TokenReceivedEventArgs : EventArgs
  {
    /// <summary>
    /// Always null here, unlike the SDK, which gives the registration token.
    /// </summary>
    public string Token { get; }
  }

  public sealed class MessageReceivedEventArgs : EventArgs
  {
    public FirebaseMessage Message { get; }
  }

  /// <summary>
  /// All properties stay at their defaults here, unlike the SDK's filled messages.
  /// </summary>
  public sealed class FirebaseMessage
  {
    public string MessageId { get; }
    public string MessageType { get; }
    public string Priority { get; }
    public string From { get; }
    public string To { get; }
    public string CollapseKey { get; }
    public string Error { get; }
    public string ErrorDescription { get; }
    public TimeSpan TimeToLive { get; }
    public byte[] RawData { get; }
    public bool NotificationOpened { get; }
    public FirebaseNotification Notification { get; }
  }

  public sealed class FirebaseNotification
  {
    public string Title { get; }
    public string Tag { get; }
    public string Body { get; }
    public string ClickAction { get; }
    public string Sound { get; }
  }
}
