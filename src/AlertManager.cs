/*
 * Keeps two saved lists of item ids, one for bikes and one for riders, and raises OnAlert whenever
 * either list changes. Each property read loads a list from storage, and each write saves it back.
 * Add and Remove therefore read, modify and rewrite the whole list before they notify listeners,
 * while the Check methods only read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public static class AlertManager
{
	public delegate void EventHandler();

	public static List<string> lastUnlockedBikes
	{
		get
		{
            // Reads through SerializationManager.ReadFileObject, with an empty list as the
            // fallback; Add and Remove assign the edited list back so that the change is saved.
            return (List<string>)SerializationManager.ReadFileObject("lastUnlockedBikes", new List<string>());
		}
		set
		{
			SerializationManager.SaveFile("lastUnlockedBikes", value);
		}
	}

	public static List<string> lastUnlockedRiders
	{
		get
		{
            return (List<string>)SerializationManager.ReadFileObject("lastUnlockedRiders", new List<string>());
		}
		set
		{
			SerializationManager.SaveFile("lastUnlockedRiders", value);
		}
	}

	public static event AlertManager.EventHandler OnAlert;

	public static void NotifyAlert()
	{
		if (AlertManager.OnAlert != null)
		{
			AlertManager.OnAlert();
		}
	}

	public static void AddBike(string id)
	{
		List<string> list = AlertManager.lastUnlockedBikes;
		// Duplicates are not checked, so adding the same id twice stores it twice, and a single
		// Remove then takes out only the first copy.
		list.Add(id);
		AlertManager.lastUnlockedBikes = list;
		AlertManager.NotifyAlert();
	}

	public static void RemoveBike(string id)
	{
		List<string> list = AlertManager.lastUnlockedBikes;
		list.Remove(id);
		AlertManager.lastUnlockedBikes = list;
		AlertManager.NotifyAlert();
	}

	/// <summary>
	/// Scans the list and compares ordinal string values; it returns true as soon as one stored id
	/// matches.
	/// </summary>
	public static bool CheckBike(string id)
	{
		bool result = false;
		foreach (string bikeId in AlertManager.lastUnlockedBikes)
		{
			if (bikeId == id)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public static void AddRider(string id)
	{
		List<string> list = AlertManager.lastUnlockedRiders;
		list.Add(id);
		AlertManager.lastUnlockedRiders = list;
		AlertManager.NotifyAlert();
	}

	public static void RemoveRider(string id)
	{
		List<string> list = AlertManager.lastUnlockedRiders;
		list.Remove(id);
		AlertManager.lastUnlockedRiders = list;
		AlertManager.NotifyAlert();
	}

	public static bool CheckRider(string id)
	{
		bool result = false;
		foreach (string riderId in AlertManager.lastUnlockedRiders)
		{
			if (riderId == id)
			{
				result = true;
				break;
			}
		}
		return result;
	}
}
