// Stand-in for the phone's local notifications: nothing is scheduled, each notification is written to the log.
using UnityEngine;
public static class NotificationsManager
{
	public static void CreateNotification(string id, string title, string text, int seconds)
	{
		Debug.Log("notification " + id + " in " + seconds + " s: " + title + " " + text);
	}
}
