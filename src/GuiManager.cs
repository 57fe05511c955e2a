using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The player's coins and hard coins, kept in PlayerPrefs, and every rider and bike of the game.
/// </summary>
public static class GuiManager
{
	public static List<ItemInfo> items = new List<ItemInfo>();

	public static int coins
	{
		get
		{
			return PlayerPrefs.GetInt("Coins", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Coins", value);
		}
	}

	public static int hardCoins
	{
		get
		{
			return PlayerPrefs.GetInt("HardCoins", 0);
		}
		set
		{
			PlayerPrefs.SetInt("HardCoins", value);
		}
	}
}
