// Stand-in for Ultimate Mobile's local notifications: scheduling one prints it.
using System;

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	// nothing is delivered here, so nothing is pending
	public void CancelAllLocalNotifications ()
	{
	}

	public void ScheduleLocalNotification (string title, string message, int seconds)
	{
		Console.WriteLine ("notification scheduled in " + seconds + " s: " + title + " - " + message);
	}
}
