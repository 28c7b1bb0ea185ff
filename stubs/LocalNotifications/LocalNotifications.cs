// Stand-in for the device's local (push) notifications: not an SDK. A notification scheduled here
// is only kept in memory, by id, with its text and the game time it would show at.
using System.Collections.Generic;

namespace LocalNotifications
{
	public class ScheduledNotification
	{
		public string Text;

		public float FireTime;
	}

	public static class LocalNotificationCenter
	{
		public static readonly Dictionary<int, ScheduledNotification> Scheduled = new Dictionary<int, ScheduledNotification>();

		public static void Schedule(int id, string text, int delaySeconds)
		{
			Scheduled[id] = new ScheduledNotification { Text = text, FireTime = UnityEngine.Time.time + delaySeconds };
		}

		public static void Cancel(int id)
		{
			Scheduled.Remove(id);
		}
	}
}
