using System;
using UnityEngine;
/// <summary>
/// A countdown of a set length. Its start moment is kept in PlayerPrefs under the object's name, so
/// it goes on across restarts.
/// </summary>
public class ClockManager : MonoBehaviour
{
	private TimeSpan totalTime;

	public TimeSpan timeLeft
	{
		get
		{
			string start = PlayerPrefs.GetString(base.gameObject.name + "ClockStart", string.Empty);
			if (start == string.Empty)
			{
				return TimeSpan.Zero;
			}
			TimeSpan left = this.totalTime - System.DateTime.Now.Subtract(System.Convert.ToDateTime(start));
			return (left > TimeSpan.Zero) ? left : TimeSpan.Zero;
		}
	}

	public void SetTotalTime(int hours, int minutes, int seconds)
	{
		this.totalTime = new TimeSpan(hours, minutes, seconds);
	}

	public void RestartTime()
	{
		PlayerPrefs.SetString(base.gameObject.name + "ClockStart", System.DateTime.Now.ToString());
	}
}
