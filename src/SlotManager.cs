using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One shop slot. Every slot joins slotList when it wakes, so the menus can check them all.
/// </summary>
public class SlotManager : MonoBehaviour
{
	public enum slotStates
	{
		Empty,
		Start,
		Wait,
		Claim
	}

	public static List<SlotManager> slotList;

	public SlotManager.slotStates slotState;

	private void Awake()
	{
		if (SlotManager.slotList == null)
		{
			SlotManager.slotList = new List<SlotManager>();
		}
		SlotManager.slotList.Add(this);
	}
}
