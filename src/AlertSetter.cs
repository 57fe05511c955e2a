/*
 * Drives the alert badges in the menu. The bar badges show while any newly unlocked rider or bike
 * is pending, or while any slot is in the Start or Claim state. They refresh on enable, on Start
 * and on every OnAlert. When either arrow selector changes item, the shown rider's and bike's
 * badges light if their ids are pending, and those ids are then cleared. Clearing raises OnAlert,
 * which refreshes the bars.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class AlertSetter : MonoBehaviour
{
	[Header("UI References")]
	public GameObject alertUpgradeBar;

	public GameObject alertShopBar;

	public GameObject alertSelectRider;

	public GameObject alertSelectBike;

	public ItemArrowSetter rider;

	public ItemArrowSetter bike;

	private void OnEnable()
	{
		this.SetAlertsInBar();
		AlertManager.OnAlert += new AlertManager.EventHandler(this.SetAlertsInBar);
		this.rider.OnChangeItem += new ItemArrowSetter.EventHandler(this.SetAlertInSelection);
		this.bike.OnChangeItem += new ItemArrowSetter.EventHandler(this.SetAlertInSelection);
	}

	private void OnDisable()
	{
		// A new delegate built from the same instance method compares equal to the one added in
		// OnEnable, so this detaches it.
		AlertManager.OnAlert -= new AlertManager.EventHandler(this.SetAlertsInBar);
		this.rider.OnChangeItem -= new ItemArrowSetter.EventHandler(this.SetAlertInSelection);
		this.bike.OnChangeItem -= new ItemArrowSetter.EventHandler(this.SetAlertInSelection);
	}

	private void Start()
	{
		this.SetAlertsInBar();
	}

	private void SetAlertsInBar()
	{
		this.alertUpgradeBar.SetActive(AlertManager.lastUnlockedRiders.Count > 0 || AlertManager.lastUnlockedBikes.Count > 0);
		this.alertShopBar.SetActive(this.CheckSlots());
	}

	private void SetAlertInSelection()
	{
		// Both rider and bike are checked on any change, whichever selector fired.
		bool riderAlert = AlertManager.CheckRider(this.rider.items[this.rider.currentItem].id);
		this.alertSelectRider.SetActive(riderAlert);
		if (riderAlert)
		{
			AlertManager.RemoveRider(this.rider.items[this.rider.currentItem].id);
		}
		bool bikeAlert = AlertManager.CheckBike(this.bike.items[this.bike.currentItem].id);
		this.alertSelectBike.SetActive(bikeAlert);
		if (bikeAlert)
		{
			AlertManager.RemoveBike(this.bike.items[this.bike.currentItem].id);
		}
	}

	private bool CheckSlots()
	{
		bool result = false;
		if (SlotManager.slotList != null && SlotManager.slotList.Count > 0)
		{
			foreach (SlotManager slotManager in SlotManager.slotList)
			{
				if (slotManager.slotState == SlotManager.slotStates.Start || slotManager.slotState == SlotManager.slotStates.Claim)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}
}
