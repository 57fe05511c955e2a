/*
 * Fills the daily reward panel and hands out rewards. Every button calls ButtonAction, which
 * restarts a failed streak, claims an unclaimed day, or closes the panel. A claim goes through
 * DailyRewardManager.ClaimReward, whose OnClaimReward event comes back to GetReward with the new
 * day count. GetReward grants the reward coded at index day minus one, then redraws the panel and
 * hides it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DailyRewardSetter : MonoBehaviour
{
	[Header("Setup")]
	public List<string> codeRewards;

	[Header("UI References")]
	public List<Button> buttons;

	public List<Image> images;

	public List<Text> labels;

	public Sprite sprOn;

	public Sprite sprOff;

	public GameObject failed;

	private void OnEnable()
	{
		this.RewardPanelSetter();
		DailyRewardManager.OnClaimReward += new DailyRewardManager.EventHandlerInt(this.GetReward);
	}

	private void OnDisable()
	{
		DailyRewardManager.OnClaimReward -= new DailyRewardManager.EventHandlerInt(this.GetReward);
	}

	private void Awake()
	{
		foreach (Button button in this.buttons)
		{
			button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ButtonAction));
		}
	}

	public void ButtonAction()
	{
		if (DailyRewardManager.instance.failed)
		{
			this.ButtonRestart();
		}
		else if (!DailyRewardManager.instance.rewardClaimed)
		{
			this.ButtonClaim();
		}
		else
		{
			DailyRewardManager.instance.dailyRewardPanel.SetActive(false);
		}
	}

	public void ButtonClaim()
	{
		DailyRewardManager.instance.ClaimReward();
	}

	public void ButtonRestart()
	{
		DailyRewardManager.instance.ReStart();
		this.RewardPanelSetter();
	}

	private void GetReward(int day)
	{
		// day is the count after the claim, so day 1 reads codeRewards[0]. A code other than the
		// four handled grants nothing but still redraws and closes the panel.
		if (this.codeRewards[day - 1] != null)
		{
			if (!(this.codeRewards[day - 1] == "Coins"))
			{
				if (!(this.codeRewards[day - 1] == "Notes"))
				{
					if (this.codeRewards[day - 1] == "Rider")
					{
						// When every rider is already unlocked, nothing is granted, but the
						// analytics event is still sent.
						ItemInfo randomLockedRider = this.GetRandomLockedRider();
						if (randomLockedRider != null)
						{
							randomLockedRider.unlocked = true;
						}
						AnalyticsManager.instance.SendEvent("DailyReward", "Rider", string.Empty, -1);
					}
					else if (this.codeRewards[day - 1] == "Bike")
					{
						ItemInfo randomLockedBike = this.GetRandomLockedBike();
						if (randomLockedBike != null)
						{
							randomLockedBike.unlocked = true;
						}
						AnalyticsManager.instance.SendEvent("DailyReward", "Bike", string.Empty, -1);
					}
				}
				else
				{
					GuiManager.hardCoins += 10;
					AnalyticsManager.instance.SendEvent("DailyReward", "Notes", string.Empty, -1);
				}
			}
			else
			{
				GuiManager.coins += 500;
				AnalyticsManager.instance.SendEvent("DailyReward", "Coins", string.Empty, -1);
			}
		}

		this.RewardPanelSetter();
		DailyRewardManager.instance.dailyRewardPanel.SetActive(false);
	}

	private ItemInfo GetRandomLockedRider()
	{
		ItemInfo result = null;
		List<ItemInfo> list = new List<ItemInfo>();
		foreach (ItemInfo itemInfo in GuiManager.items)
		{
			if (!itemInfo.unlocked && itemInfo.itemType == ItemInfo.itemTypes.RIDER)
			{
				list.Add(itemInfo);
			}
		}
		if (list.Count > 0)
		{
			// Random.Range with int arguments excludes the upper bound, so any index from 0 to
			// Count-1 can be picked.
			result = list[UnityEngine.Random.Range(0, list.Count)];
		}
		return result;
	}

	private ItemInfo GetRandomLockedBike()
	{
		ItemInfo result = null;
		List<ItemInfo> list = new List<ItemInfo>();
		foreach (ItemInfo itemInfo in GuiManager.items)
		{
			if (!itemInfo.unlocked && itemInfo.itemType == ItemInfo.itemTypes.BIKE)
			{
				list.Add(itemInfo);
			}
		}
		if (list.Count > 0)
		{
			result = list[UnityEngine.Random.Range(0, list.Count)];
		}
		return result;
	}

	private void RewardPanelSetter()
	{
		for (int i = 0; i < this.codeRewards.Count; i++)
		{
			this.labels[i].text = ((i >= DailyRewardManager.instance.poolDays) ? ((!DailyRewardManager.instance.failed) ? "Claim" : "Restart") : "Completed");
			this.images[i].sprite = ((i >= DailyRewardManager.instance.poolDays) ? this.sprOff : this.sprOn);
			// A button is shown for completed days, and for the current day when it is still
			// claimable or has failed. Example: poolDays 2 and unclaimed gives days 0 and 1
			// Completed, day 2 Claim with a button, and day 3 no button.
			this.buttons[i].gameObject.SetActive(i < DailyRewardManager.instance.poolDays || (i <= DailyRewardManager.instance.poolDays && (DailyRewardManager.instance.failed || !DailyRewardManager.instance.rewardClaimed)));
		}

		this.failed.SetActive(DailyRewardManager.instance.failed);
	}
}
