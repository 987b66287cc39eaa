/*
 * Connects the app to Firebase Cloud Messaging. Init turns on verbose Firebase logging, stores the
 * caller's handler, logs the dependency check result and subscribes to the token and message
 * events. The token event stores the registration token in deviceToken. The message event logs a
 * full dump of the message and passes the notification's title, tag and body to the stored
 * handler. Subscribe joins a messaging topic.
 */
using System;
using System.Text;
using Firebase;
using Firebase.Messaging;
using UnityEngine;

namespace SolvoVik.Utilities.Notification
{
    /// <summary>
    /// Firebase通知.
    /// </summary>
    public class FirebaseNotification : Singleton<FirebaseNotification>
    {
        /// <summary>
        /// Called with the title, tag and body in that order; messages without a Notification part
        /// never reach it.
        /// </summary>
        public Action<string, string, string> onMessageReceived;
        /// <summary>
        /// Stays empty until the first TokenReceived event; each later token overwrites it.
        /// </summary>
        public string deviceToken = string.Empty;
        
        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(Action<string, string, string> onMessageDataReceived = null)
        {
            Debug.Log("[FirebaseNotification] Initializing FirebaseNotification system");
            Firebase.FirebaseApp.LogLevel = Firebase.LogLevel.Verbose;

            // Replaces any handler set by an earlier call; the default null means messages are
            // only logged.
            onMessageReceived = onMessageDataReceived;

            // app dependency check
            Firebase.DependencyStatus dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
            // The dependency status is only logged, and initialization carries on whatever it
            // reports.
            Debug.Log("[FirebaseNotification] DependencyStatus: " + dependencyStatus.ToString());

            // Register callbacks
            FirebaseMessaging.TokenReceived += OnTokenReceived;
            FirebaseMessaging.MessageReceived += OnMessageReceived;

            // The default app's options are read only for this log line.
            var appOptions = FirebaseApp.DefaultInstance.Options;
            Debug.Log("Firebase AppOptions: " + appOptions.AppId + ", "
                      + appOptions.ProjectId + ", " + appOptions.DatabaseUrl);
        }

        /// <summary>
        /// トークン受信.
        /// </summary>
        public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
        {
            Debug.Log("[FirebaseNotification] Received Registration Token");
            deviceToken = token.Token;
        }

        /// <summary>
        /// メッセージ受信.
        /// </summary>
        public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            Debug.Log("[FirebaseNotification] Received a new message");
            Debug.Log("[FirebaseNotification] " + GetFirebaseMessageString(e.Message));
            if (onMessageReceived != null)
            {
                if (e.Message.Notification != null)
                {
                    onMessageReceived(e.Message.Notification.Title, e.Message.Notification.Tag, e.Message.Notification.Body);
                }
            }
        }

        /// <summary>
        /// FirebaseMessageを文字列に変換する.
        /// </summary>
        private string GetFirebaseMessageString(FirebaseMessage msg)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("############# Firebase Message #############");
            sb.AppendLine(string.Format("Message Id: {0}", msg.MessageId));
            sb.AppendLine(string.Format("Message Type: {0}", msg.MessageType));
            sb.AppendLine(string.Format("Priority: {0}", msg.Priority));
            sb.AppendLine(string.Format("From: {0}", msg.From));
            sb.AppendLine(string.Format("To: {0}", msg.To));
            sb.AppendLine(string.Format("Collapse Key: {0}", msg.CollapseKey));
            sb.AppendLine(string.Format("Error: {0}", msg.Error));
            sb.AppendLine(string.Format("Error Description: {0}", msg.ErrorDescription));
            sb.AppendLine(string.Format("Time To Live: {0}", msg.TimeToLive));
            sb.AppendLine(string.Format("Raw Data: {0}", msg.RawData));
            sb.AppendLine(string.Format("Notification Opened: {0}", msg.NotificationOpened));
            
            if (msg.Notification != null)
            {
                sb.AppendLine(string.Format(".Notification Title: {0}", msg.Notification.Title));
                sb.AppendLine(string.Format(".Notification Tag: {0}", msg.Notification.Tag));
                sb.AppendLine(string.Format(".Notification Body: {0}", msg.Notification.Body));
                sb.AppendLine(string.Format(".Notification ClickAction: {0}", msg.Notification.ClickAction));
                sb.AppendLine(string.Format(".Notification Sound: {0}", msg.Notification.Sound));
            }

            sb.AppendLine("############# End #############");
            return sb.ToString();
        }
        
        /// <summary>
        /// Firebaseへのサブスクリプションを行う.
        /// </summary>
        public void Subscribe(string topic)
        {
            // The subscription's outcome is not observed here, only the request is logged.
            Debug.Log("[FirebaseNotification] Subscribe: " + topic);
            FirebaseMessaging.Subscribe(topic);
        }
    }
}
