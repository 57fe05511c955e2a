/*
 * Gives a free booster pack on a timer. A ClockManager on the same object is set to the pack's
 * hours. A pack can be opened when the clock has run out, or when the saved firstFree flag shows
 * none was ever taken. Open restarts the clock, opens the pack, saves the flag and raises OnOpen.
 */
using System;
using UnityEngine;
public class FreeRewardManager : MonoBehaviour
{
	public delegate void EventHandler();

	public static FreeRewardManager instanceR;

	public BoosterPackInfo boosterPack;

	private ClockManager clock;

	public static FreeRewardManager.EventHandler OnOpen;

	/// <summary>
	/// Lazily finds the scene instance when none is set, so it can be called before Awake. If the
	/// scene has none, it returns null.
	/// </summary>
	public static FreeRewardManager instance 
    {
		get {
            if (FreeRewardManager.instanceR == null)
            {
                FreeRewardManager.instanceR = UnityEngine.Object.FindObjectOfType<FreeRewardManager>();
                if (FreeRewardManager.instanceR != null)
                {
                    FreeRewardManager.instanceR.GetClock();
                }
            }
			return FreeRewardManager.instanceR;
		}
        set {
            FreeRewardManager.instanceR = value;
        }
    }

	private void Awake()
	{
		// Going through the instance getter may already find a scene object with FindObjectOfType
		// and call GetClock on it. This object is assigned here only when none is found.
		if (FreeRewardManager.instance == null)
		{
			FreeRewardManager.instance = this;
			this.GetClock();
		}
	}

    private void OnDestroy()
    {
        FreeRewardManager.instance = null;
    }

	public void GetClock()
	{
		this.clock = base.GetComponent<ClockManager>();
		this.clock.SetTotalTime(this.boosterPack.hours, 0, 0);
	}

	public bool IsAvailable()
	{
		return this.clock.timeLeft == TimeSpan.Zero || !SerializationManager.ReadFileBool("firstFree", false);
	}

	public bool CanOpen()
	{
        return this.IsAvailable();
	}

	public void Open()
	{
        if (!this.CanOpen())
		{
			return;
		}

		this.clock.RestartTime();

		this.boosterPack.OpenBoosterPack();

		SerializationManager.SaveFile("firstFree", true);

        FreeRewardManager.NotifyOpen();
	}

	public static void NotifyOpen()
	{
		if (FreeRewardManager.OnOpen != null)
		{
			FreeRewardManager.OnOpen();
		}
	}
}
