using System;
using UnityEngine;
/// <summary>
/// A rider or a bike. Whether it is unlocked is kept in PlayerPrefs by id, and an unlock raises an
/// alert so the menus show a badge until it is viewed.
/// </summary>
public class ItemInfo
{
	public enum itemTypes
	{
		RIDER,
		BIKE
	}

	public string id;

	public ItemInfo.itemTypes itemType;

	public bool unlocked
	{
		get
		{
			return Convert.ToBoolean(PlayerPrefs.GetInt(this.id + "Unlocked", 0));
		}
		set
		{
			PlayerPrefs.SetInt(this.id + "Unlocked", (!value) ? 0 : 1);
			if (value && this.itemType == ItemInfo.itemTypes.RIDER)
			{
				AlertManager.AddRider(this.id);
			}
			else if (value)
			{
				AlertManager.AddBike(this.id);
			}
		}
	}
}
