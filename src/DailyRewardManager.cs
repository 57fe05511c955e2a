/*
 * Tracks a daily reward streak in PlayerPrefs: last claim time, days claimed, whether today is
 * claimed, and whether the streak broke. CheckDifference runs on Awake and every frame. It reopens
 * the claim after 24 to 48 hours and marks failure after 48. ClaimReward advances the count and
 * raises OnClaimReward with it, and ReStart resets the streak.
 */
using System;
using UnityEngine;
public class DailyRewardManager : MonoBehaviour
{
	public delegate void EventHandlerInt(int i);

	public GameObject dailyRewardPanel;

	public int maxDays = 4;

	public static bool showed = false;

	public System.DateTime lastDay
	{
		get
		{
            // With nothing stored, the fallback is the current time, so a first run counts as zero
            // elapsed hours. The date round-trips through the current culture's string format.
            return System.Convert.ToDateTime(PlayerPrefs.GetString("DailyRewardLastDay", System.DateTime.Now.ToString()));
		}
		set
		{
			PlayerPrefs.SetString("DailyRewardLastDay", value.ToString());
		}
	}

	public int poolDays
	{
		get
		{
            return PlayerPrefs.GetInt("DailyRewardPoolDays", 0);
		}
		set
		{
			PlayerPrefs.SetInt("DailyRewardPoolDays", value);
		}
	}

	public bool rewardClaimed
	{
		get
		{
            return Convert.ToBoolean(PlayerPrefs.GetInt("DailyRewardClaimed", 0));
		}
		set
		{
			PlayerPrefs.SetInt("DailyRewardClaimed", (!value) ? 0 : 1);
		}
	}

	public bool failed
	{
		get
		{
            return Convert.ToBoolean(PlayerPrefs.GetInt("DailyRewardFailed", 0));
		}
		set
		{
			PlayerPrefs.SetInt("DailyRewardFailed", (!value) ? 0 : 1);
		}
	}

	public static DailyRewardManager instance;

	public static event DailyRewardManager.EventHandlerInt OnClaimReward;

    private void NotifyClaimReward()
	{
		if (DailyRewardManager.OnClaimReward != null)
		{
			DailyRewardManager.OnClaimReward(this.poolDays);
		}
	}

    private void Start()
	{
		if (!DailyRewardManager.showed) {
            if (this.failed || !this.rewardClaimed) {
                DailyRewardManager.showed = true;
                this.dailyRewardPanel.SetActive(true);
			}
		}
	}

    private void Awake()
	{
		DailyRewardManager.instance = this;
		this.CheckDifference();
	}

    public void CheckDifference()
	{
		TimeSpan timeSpan = System.DateTime.Now.Subtract(this.lastDay);

        if (timeSpan.TotalHours <= 24.0)
		{
			return;
		}

		// Example with maxDays 4: after 30 hours with poolDays 2, only rewardClaimed is cleared,
		// so day 3 can be claimed; with poolDays 4, the streak restarts.
		if (timeSpan.TotalHours > 24.0 && timeSpan.TotalHours <= 48.0)
		{
			if (this.poolDays >= this.maxDays || this.failed)
			{
				this.ReStart();
			}
			else
			{
				this.rewardClaimed = false;
			}
		}
		else if (timeSpan.TotalHours > 48.0)
		{
			// Once the streak has failed, nothing changes until ReStart clears the flag.
			if (this.failed)
			{
				return;
			}

			if (this.poolDays >= this.maxDays)
			{
				this.ReStart();
			}
			else
			{
				this.failed = true;
			}
		}
	}

	public void ClaimReward()
	{
        this.lastDay = System.DateTime.Now;

        this.poolDays = ((this.poolDays < this.maxDays) ? (this.poolDays + 1) : 0);

		this.rewardClaimed = true;

		this.NotifyClaimReward();
	}

	public void ReStart()
	{
		this.poolDays = 0;

        this.lastDay = System.DateTime.Now;

		this.rewardClaimed = false;

		this.failed = false;

        NotificationsManager.CreateNotification("DailyReward", "Your Daily reward is ready!", "Enter to claim your daily reward.", 86400);
	}

    private void Update()
    {
        this.CheckDifference();
    }
}
