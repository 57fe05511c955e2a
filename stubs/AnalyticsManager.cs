// Stand-in for the game's analytics service: nothing is sent, each event is written to the log.
using UnityEngine;
public class AnalyticsManager
{
	public static AnalyticsManager instance = new AnalyticsManager();

	public void SendEvent(string category, string action, string label, int value)
	{
		Debug.Log("analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
