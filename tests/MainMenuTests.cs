/*
 * Tests build the menu through MainMenu, exactly as the console start does, and drive it with the
 * same Do lines. They then check active flags, PlayerPrefs-backed values and the static fields of
 * the managers. A second MainMenu in one test stands for a new run: objects are rebuilt, but the
 * save folder and statics remain. The constructor prepares the save folder and statics before any
 * menu exists, and Dispose undoes them after the last menu is used.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu's jobs, run through the scene that the start builds. The tests share static state, so they
/// stay in this one class, whose tests xunit runs one at a time; each has its own empty save folder.
/// </summary>
public class MainMenuTests : IDisposable
{
	private static readonly string[] noSlots = new string[0];

	public MainMenuTests()
	{
		// A new folder each time means PlayerPrefs.txt and the xml files start absent, so every
		// saved value reads as its default.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "main-menu-tests", Guid.NewGuid().ToString());
		// Static fields outlive Scene.Unload, so they are reset here.
		DailyRewardManager.showed = false;
		SlotManager.slotList = null;
	}

	public void Dispose()
	{
		// Unloading runs the last menu's OnDisable and OnDestroy before its save folder is
		// deleted.
		Scene.Unload();
		if (Directory.Exists(Application.persistentDataPath))
		{
			Directory.Delete(Application.persistentDataPath, true);
		}
	}

	[Fact]
	public void AnUnlockIsKeptAcrossRunsUntilRemoved()
	{
		new MainMenu(MainMenuTests.noSlots);
		// The unlock goes through the setter, which calls AlertManager.AddBike for a BIKE. The
		// second MainMenu then checks that this is still seen in a new run.
		GuiManager.items.First(i => i.id == "Bike2").unlocked = true;
		new MainMenu(MainMenuTests.noSlots);
		Assert.True(AlertManager.CheckBike("Bike2"));
		Assert.False(AlertManager.CheckRider("Bike2"));
		AlertManager.RemoveBike("Bike2");
		Assert.False(AlertManager.CheckBike("Bike2"));
	}

	[Fact]
	public void BadgesFollowUnlocksPickersAndSlots()
	{
		MainMenu menu = new MainMenu(new string[] { "Wait" });
		Assert.False(menu.alerts.alertShopBar.activeSelf);
		GuiManager.items.First(i => i.id == "Rider2").unlocked = true;
		Assert.True(menu.alerts.alertUpgradeBar.activeSelf);
		menu.Do("rider next");
		Assert.True(menu.alerts.alertSelectRider.activeSelf);
		Assert.False(menu.alerts.alertSelectBike.activeSelf);
		Assert.False(menu.alerts.alertUpgradeBar.activeSelf);
		// A Claim slot lights the shop bar badge, while the Wait slot above did not.
		Assert.True(new MainMenu(new string[] { "Claim" }).alerts.alertShopBar.activeSelf);
	}

	[Fact]
	public void TheTitleFollowsTheScrollbar()
	{
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		// The start value 0.5 shows the middle title, and 0.1 moves it to the first.
		Assert.Equal(new bool[] { false, true, false }, menu.bottomBar.titles.Select(t => t.activeSelf));
		menu.Do("scroll 0.1");
		Assert.Equal(new bool[] { true, false, false }, menu.bottomBar.titles.Select(t => t.activeSelf));
	}

	[Fact]
	public void AClaimMovesTheStreakOnAndThePanelShowsOnceARunWhenTheNextDayOpens()
	{
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		menu.Do("day 1");
		Assert.Equal(1, DailyRewardManager.instance.poolDays);
		Assert.False(menu.dailyPanel.gameObject.activeSelf);
		// 30 hours back makes the next day due. The first rebuild keeps the panel closed because
		// showed is still set from this run; only after it is reset does a new run open it.
		DailyRewardManager.instance.lastDay = DateTime.Now.AddHours(-30);
		Assert.False(new MainMenu(MainMenuTests.noSlots).dailyPanel.gameObject.activeSelf);
		DailyRewardManager.showed = false;
		menu = new MainMenu(MainMenuTests.noSlots);
		Assert.True(menu.dailyPanel.gameObject.activeSelf);
		menu.Do("day 2");
		Assert.Equal(2, DailyRewardManager.instance.poolDays);
		Assert.True(DailyRewardManager.instance.rewardClaimed);
	}

	[Theory]
	[InlineData(1, 500, 0, 0, 0)]
	[InlineData(2, 0, 10, 0, 0)]
	[InlineData(3, 0, 0, 1, 0)]
	[InlineData(4, 0, 0, 0, 1)]
	public void ADayClickPaysItsRewardAndRelabelsThePanel(int day, int coins, int hardCoins, int riders, int bikes)
	{
		// A pool of day - 1 makes the clicked day the next to claim. For example, day 3 starts
		// from a pool of 2 and pays the Rider reward: one rider unlocked.
		PlayerPrefs.SetInt("DailyRewardPoolDays", day - 1);
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		menu.Do("day " + day);
		Assert.Equal(coins, GuiManager.coins);
		Assert.Equal(hardCoins, GuiManager.hardCoins);
		Assert.Equal(riders, GuiManager.items.Count(i => i.unlocked && i.itemType == ItemInfo.itemTypes.RIDER));
		Assert.Equal(bikes, GuiManager.items.Count(i => i.unlocked && i.itemType == ItemInfo.itemTypes.BIKE));
		Assert.Equal("Completed", menu.dailyPanel.labels[day - 1].text);
		Assert.Same(menu.dailyPanel.sprOn, menu.dailyPanel.images[day - 1].sprite);
		// After day N is claimed, exactly N day buttons are shown.
		Assert.Equal(day, menu.dailyPanel.buttons.Count(b => b.gameObject.activeSelf));
	}

	/// <summary>
	/// Each row gives hours since lastDay, then poolDays and failed before, then poolDays, failed
	/// and rewardClaimed after one frame. At 10 hours nothing changes. At 30 hours a claimed day 2
	/// opens the next day, while day 4 or a failed streak go back to 0. At 50 hours day 2 is marked
	/// failed, and day 4 goes back to 0.
	/// </summary>
	[Theory]
	[InlineData(10, 2, false, 2, false, true)]
	[InlineData(30, 2, false, 2, false, false)]
	[InlineData(30, 4, false, 0, false, false)]
	[InlineData(30, 2, true, 0, false, false)]
	[InlineData(50, 2, false, 2, true, true)]
	[InlineData(50, 4, false, 0, false, false)]
	[InlineData(50, 2, true, 2, true, true)]
	public void CheckDifference_OpensTheNextDayFailsOrRestartsByHoursSinceTheLastClaim(int hours, int poolDays, bool failed, int poolDaysAfter, bool failedAfter, bool claimedAfter)
	{
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		DailyRewardManager daily = DailyRewardManager.instance;
		daily.poolDays = poolDays;
		daily.failed = failed;
		daily.rewardClaimed = true;
		daily.lastDay = DateTime.Now.AddHours(-hours);
		// This runs only the single frame that Do runs after every line.
		menu.Do("frames 1");
		Assert.Equal(poolDaysAfter, daily.poolDays);
		Assert.Equal(failedAfter, daily.failed);
		Assert.Equal(claimedAfter, daily.rewardClaimed);
	}

	[Fact]
	public void DayButton_RestartsAFailedStreakThenClaimsThenCloses()
	{
		// A pool of 2 with a failed streak shows two Completed days, day 3 as the visible Restart
		// and day 4 hidden.
		PlayerPrefs.SetInt("DailyRewardPoolDays", 2);
		PlayerPrefs.SetInt("DailyRewardFailed", 1);
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		Assert.Equal(new string[] { "Completed", "Completed", "Restart", "Restart" }, menu.dailyPanel.labels.Select(l => l.text));
		Assert.Equal(new bool[] { true, true, true, false }, menu.dailyPanel.buttons.Select(b => b.gameObject.activeSelf));
		Assert.True(menu.dailyPanel.failed.activeSelf);
		menu.Do("day 3");
		Assert.Equal(0, DailyRewardManager.instance.poolDays);
		Assert.Equal("Claim", menu.dailyPanel.labels[0].text);
		Assert.False(menu.dailyPanel.failed.activeSelf);
		menu.Do("day 1");
		Assert.Equal(1, DailyRewardManager.instance.poolDays);
		// The closed panel is forced open again: a second click on day 1 leaves the pool at 1 and
		// closes the panel.
		menu.dailyPanel.gameObject.SetActive(true);
		menu.Do("day 1");
		Assert.Equal(1, DailyRewardManager.instance.poolDays);
		Assert.False(menu.dailyPanel.gameObject.activeSelf);
	}

	[Fact]
	public void APressStopsTheSpinADragTurnsByDirectionAndAReleaseSpinsAgain()
	{
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		Transform model = menu.model.transform;
		// The spin has already turned the model during the constructor's frame.
		Assert.True(model.eulerAngles.y < 0f);
		menu.Do("press");
		float pressed = model.eulerAngles.y;
		menu.Do("frames 3");
		Assert.Equal(pressed, model.eulerAngles.y);
		menu.Do("drag 1000");
		Assert.True(model.eulerAngles.y < pressed);
		float dragged = model.eulerAngles.y;
		// Dragging from x 1000 back to 0 turns the model the other way.
		menu.Do("drag 0");
		Assert.True(model.eulerAngles.y > dragged);
		dragged = model.eulerAngles.y;
		menu.Do("release");
		Assert.True(model.eulerAngles.y < dragged);
	}

	[Fact]
	public void TheFirstPackIsFreeAndASecondWaitsForTheClock()
	{
		Assert.Null(FreeRewardManager.instance);
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		menu.Do("open");
		Assert.Single(GuiManager.items, i => i.unlocked);
		// The first open unlocks one item and starts the four-hour clock, so about 3.99 to 4.0
		// hours remain.
		Assert.InRange(menu.freePack.GetComponent<ClockManager>().timeLeft.TotalHours, 3.99, 4.0);
		menu.Do("open");
		Assert.Single(GuiManager.items, i => i.unlocked);
	}

	[Fact]
	public void FreePack_OpensAgainOnceTheClockHasRunOut()
	{
		MainMenu menu = new MainMenu(MainMenuTests.noSlots);
		menu.Do("open");
		// The key is the object name plus "ClockStart". A start 4 hours and 1 second ago leaves no
		// time on a 4-hour clock.
		PlayerPrefs.SetString("FreePackClockStart", DateTime.Now.AddHours(-4).AddSeconds(-1).ToString());
		Assert.True(menu.freePack.IsAvailable());
		menu.Do("open");
		Assert.Equal(2, GuiManager.items.Count(i => i.unlocked));
	}

	[Fact]
	public void SavedValues_ReadAsTheirDefaultUntilSaved()
	{
		// With no file yet the default true comes back. After the save, false is read back as a
		// bool, the default's type.
		Assert.True(SerializationManager.ReadFileBool("firstFree", true));
		SerializationManager.SaveFile("firstFree", false);
		Assert.False(SerializationManager.ReadFileBool("firstFree", true));
	}
}
