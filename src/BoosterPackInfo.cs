using System.Collections.Generic;
/// <summary>
/// A booster pack: opening it unlocks one random locked rider or bike, or nothing when all are unlocked.
/// </summary>
public class BoosterPackInfo
{
	public int hours;

	public void OpenBoosterPack()
	{
		List<ItemInfo> list = GuiManager.items.FindAll((ItemInfo itemInfo) => !itemInfo.unlocked);
		if (list.Count > 0)
		{
			list[UnityEngine.Random.Range(0, list.Count)].unlocked = true;
		}
	}
}
