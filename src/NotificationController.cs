using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local notifications: messages the device shows the player at a time while the game is away.
/// The guided hint schedules them when the game pauses and cancels them when it comes back.
/// </summary>
public class NotificationController : MonoBehaviour
{
	/// <summary>
	/// A message and the time (UTC) the device shows it.
	/// </summary>
	public class LocalNotification
	{
		public string message;
		public DateTime fireTime;
	}

	/// <summary>
	/// The notifications scheduled and not yet cancelled.
	/// </summary>
	[HideInInspector]
	public List<LocalNotification> scheduled = new List<LocalNotification>();

	public void ScheduleLocalNotification(string message, double delaySec)
	{
		LocalNotification notification = new LocalNotification {
			message = message,
			fireTime = DateTime.UtcNow.AddSeconds(delaySec)
		};
		scheduled.Add(notification);
		Debug.Log(string.Format("LocalNotification at {0:u}: {1}", notification.fireTime, message));
	}

	public void CancelAllLocalNotifications()
	{
		scheduled.Clear();
	}
}
