// The start: a console program that does the engine's part and no more. It builds the main menu scene in
// code, turns each line of standard input into the user's action, runs a frame, and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Prints the usage and a first screen, then handles one input line per pass. Each handled line
	/// has already run its frame inside Do, so the screen printed after it shows the state after
	/// that frame.
	/// </summary>
	public static void Main(string[] args)
	{
		// Each command-line argument becomes one shop slot. Enum.Parse ignores case, so "wait" and
		// "Wait" both give Wait; a name that is not a slot state throws before any input is read.
		MainMenu menu = new MainMenu(args);
		Console.WriteLine(MainMenu.usage);
		Console.Write(menu.Screen());
		// The loop ends at the end of input (ReadLine gives null) or on "quit" with any
		// surrounding spaces. "quit" never reaches Do, so no frame runs for it.
		for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
		{
			string message = menu.Do(line);
			if (message != null)
			{
				Console.WriteLine(message);
			}
			Console.Write(menu.Screen());
		}
	}
}

/// <summary>
/// The main menu scene as a scene file would set it up (fields set before each object is activated),
/// with one shop slot a given state, and the user's actions on it.
/// </summary>
public class MainMenu
{
	public const string usage = "Type: day N | open | rider next | rider previous | bike next | bike previous | scroll 0..1 | press | drag X | release | frames N | quit";

	/// <summary>
	/// The Time.deltaTime given to every frame: about 0.0333 seconds.
	/// </summary>
	public const float frameTime = 1f / 30f;

	public AlertSetter alerts;

	public BottonBarIcons bottomBar;

	public DailyRewardSetter dailyPanel;

	public DragRotation model;

	public FreeRewardManager freePack;

	/// <summary>
	/// The scene is built in a fixed order. Unloading first lets tests build a new menu as a fresh
	/// run: the earlier objects are dropped, while values in PlayerPrefs and static fields stay.
	/// Every component is added to a hidden object, so its Awake and OnEnable wait until its fields
	/// are set. Slots are activated before everything else, so slotList holds each slot before any
	/// other menu component wakes. One frame at the end runs each Start and a first Update before
	/// the first screen.
	/// </summary>
	public MainMenu(string[] slotStates)
	{
		Scene.Unload();
		// New ItemInfo objects replace any earlier ones. Unlocks still carry over, because
		// unlocked is read from PlayerPrefs by id.
		GuiManager.items = new List<ItemInfo>();
		foreach (string id in new string[] { "Rider1", "Rider2", "Rider3", "Bike1", "Bike2", "Bike3" })
		{
			// The prefix picks the type: "Rider2" is a RIDER and "Bike2" is a BIKE.
			GuiManager.items.Add(new ItemInfo { id = id, itemType = id.StartsWith("Rider") ? ItemInfo.itemTypes.RIDER : ItemInfo.itemTypes.BIKE });
		}
		foreach (string state in slotStates)
		{
			SlotManager slot = MainMenu.Hidden("Slot").AddComponent<SlotManager>();
			slot.slotState = Enum.Parse<SlotManager.slotStates>(state, true);
			slot.gameObject.SetActive(true);
		}

		this.alerts = MainMenu.Hidden("Alerts").AddComponent<AlertSetter>();
		this.alerts.alertUpgradeBar = MainMenu.Hidden("upgrade bar");
		this.alerts.alertShopBar = MainMenu.Hidden("shop bar");
		this.alerts.alertSelectRider = MainMenu.Hidden("rider picker");
		this.alerts.alertSelectBike = MainMenu.Hidden("bike picker");
		this.alerts.rider = MainMenu.Hidden("RiderPicker").AddComponent<ItemArrowSetter>();
		// FindAll gives each picker its own list of the same ItemInfo objects (three riders here,
		// three bikes below), so an unlock made through GuiManager.items is also seen by the
		// picker.
		this.alerts.rider.items = GuiManager.items.FindAll(i => i.itemType == ItemInfo.itemTypes.RIDER);
		this.alerts.bike = MainMenu.Hidden("BikePicker").AddComponent<ItemArrowSetter>();
		this.alerts.bike.items = GuiManager.items.FindAll(i => i.itemType == ItemInfo.itemTypes.BIKE);

		this.bottomBar = MainMenu.Hidden("BottomBar").AddComponent<BottonBarIcons>();
		this.bottomBar.scrollbar = this.bottomBar.gameObject.AddComponent<Scrollbar>();
		// 0.5 is the middle of the scrollbar's 0 to 1 range.
		this.bottomBar.scrollbar.value = 0.5f;
		this.bottomBar.titles = new List<GameObject> { new GameObject("title 1"), new GameObject("title 2"), new GameObject("title 3") };

		DailyRewardManager daily = MainMenu.Hidden("DailyReward").AddComponent<DailyRewardManager>();
		this.dailyPanel = MainMenu.Hidden("DailyRewardPanel").AddComponent<DailyRewardSetter>();
		daily.dailyRewardPanel = this.dailyPanel.gameObject;
		this.dailyPanel.codeRewards = new List<string> { "Coins", "Notes", "Rider", "Bike" };
		this.dailyPanel.buttons = new List<Button>();
		this.dailyPanel.images = new List<Image>();
		this.dailyPanel.labels = new List<Text>();
		// One child object per reward code, in codeRewards order. buttons[i], images[i] and
		// labels[i] all belong to day i + 1.
		foreach (string code in this.dailyPanel.codeRewards)
		{
			GameObject day = new GameObject("Day " + code);
			day.transform.parent = this.dailyPanel.transform;
			this.dailyPanel.buttons.Add(day.AddComponent<Button>());
			this.dailyPanel.images.Add(day.AddComponent<Image>());
			this.dailyPanel.labels.Add(day.AddComponent<Text>());
		}
		// Blank placeholders for the art.
		this.dailyPanel.sprOn = new Sprite { name = "on" };
		this.dailyPanel.sprOff = new Sprite { name = "off" };
		this.dailyPanel.failed = MainMenu.Hidden("FailedBanner");

		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		this.model = MainMenu.Hidden("Model").AddComponent<DragRotation>();
		// The model is parented under the camera object, so GetComponentInParent<Camera> called
		// from the model walks up to it.
		this.model.transform.parent = camera.transform;

		// ClockManager is added before FreeRewardManager on an object named "FreePack". The
		// clock's PlayerPrefs key is therefore "FreePackClockStart".
		this.freePack = MainMenu.Hidden("FreePack").AddComponent<ClockManager>().gameObject.AddComponent<FreeRewardManager>();
		this.freePack.boosterPack = new BoosterPackInfo { hours = 4 };

		// The panel stays hidden: DailyRewardManager shows it when a reward is due.
		foreach (Component component in new Component[] { this.alerts.rider, this.alerts.bike, this.alerts, this.bottomBar, daily, this.model, this.freePack })
		{
			// Activation follows this array: both pickers first, then the alerts that hold them,
			// then the rest.
			component.gameObject.SetActive(true);
		}
		Scene.RunFrame(MainMenu.frameTime);
	}

	/// <summary>
	/// The object starts inactive, so components added to it get no Awake or OnEnable until
	/// SetActive(true).
	/// </summary>
	private static GameObject Hidden(string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>
	/// Carries out one line of input, then runs a frame. Returns what to tell the user, or null.
	/// </summary>
	public string Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The argument is the second word if there are exactly two, an empty string if there is
		// one, and null otherwise. For example, "day 2" gives ("day", "2") and "open" gives
		// ("open", ""). "open now" and "a b c" match no branch and return the usage. A frame runs
		// in every case, including after a refusal.
		string message = this.Act(words.FirstOrDefault(), (words.Length == 2) ? words[1] : (words.Length == 1) ? string.Empty : null);
		Scene.RunFrame(MainMenu.frameTime);
		return message;
	}

	private string Act(string command, string argument)
	{
		int number;
		float x;
		// "day 5" fails the range check against the four buttons and falls through to the usage.
		if (command == "day" && int.TryParse(argument, out number) && number >= 1 && number <= this.dailyPanel.buttons.Count)
		{
			if (!this.dailyPanel.gameObject.activeSelf)
			{
				return "The daily reward panel is closed: no day can be clicked.";
			}
			if (!this.dailyPanel.buttons[number - 1].gameObject.activeSelf)
			{
				return "Day " + number + " is hidden: it can't be clicked.";
			}
			// Day N is at index N - 1.
			this.dailyPanel.buttons[number - 1].onClick.Invoke();
		}
		else if (command == "open" && argument == string.Empty)
		{
			FreeRewardManager.instance.Open();
		}
		else if ((command == "rider" || command == "bike") && (argument == "next" || argument == "previous"))
		{
			ItemArrowSetter picker = (command == "rider") ? this.alerts.rider : this.alerts.bike;
			if (argument == "next")
			{
				picker.next();
			}
			else
			{
				picker.previous();
			}
		}
		else if (command == "scroll" && float.TryParse(argument, out x))
		{
			// No range check is made: "scroll 1.5" stores 1.5.
			this.bottomBar.scrollbar.value = x;
		}
		else if (command == "press" && argument == string.Empty)
		{
			this.model.OnDown();
		}
		else if (command == "drag" && float.TryParse(argument, out x))
		{
			// Only x of the pointer is set; y and z are zero. It is set before OnDrag is called.
			ControlFreak2.CF2Input.mousePosition = new Vector3(x, 0f, 0f);
			this.model.OnDrag();
		}
		else if (command == "release" && argument == string.Empty)
		{
			this.model.OnUp();
		}
		else if (command == "frames" && int.TryParse(argument, out number) && number > 0)
		{
			// The last of them is the frame that follows every line.
			for (int i = 1; i < number; i++)
			{
				Scene.RunFrame(MainMenu.frameTime);
			}
		}
		else
		{
			return MainMenu.usage;
		}
		return null;
	}

	/// <summary>
	/// Screen only reads state and runs no frame. Coins and unlocks are read from PlayerPrefs on
	/// each call.
	/// </summary>
	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("coins: " + GuiManager.coins + ", hard coins: " + GuiManager.hardCoins);
		GameObject[] badges = new GameObject[] { this.alerts.alertUpgradeBar, this.alerts.alertShopBar, this.alerts.alertSelectRider, this.alerts.alertSelectBike };
		screen.AppendLine("badges lit: " + string.Join(", ", badges.Where(b => b.activeSelf).Select(b => b.name)));
		screen.AppendLine("titles shown: " + string.Join(", ", this.bottomBar.titles.Where(t => t.activeSelf).Select(t => t.name)));
		screen.AppendLine("daily panel: " + (this.dailyPanel.gameObject.activeSelf ? "open" : "closed") + (this.dailyPanel.failed.activeSelf ? ", streak failed" : string.Empty));
		for (int i = 0; i < this.dailyPanel.buttons.Count; i++)
		{
			// A missing sprite or label text prints as nothing.
			screen.AppendLine("  day " + (i + 1) + ": " + this.dailyPanel.labels[i].text + ", sprite " + this.dailyPanel.images[i].sprite?.name + (this.dailyPanel.buttons[i].gameObject.activeSelf ? ", shown" : ", hidden"));
		}
		TimeSpan timeLeft = this.freePack.GetComponent<ClockManager>().timeLeft;
		// timeLeft is zero when the clock was never started or has run out.
		screen.AppendLine("free pack: " + (this.freePack.IsAvailable() ? "available" : "time left " + timeLeft.ToString(@"hh\:mm\:ss")));
		foreach (ItemArrowSetter picker in new ItemArrowSetter[] { this.alerts.rider, this.alerts.bike })
		{
			ItemInfo item = picker.items[picker.currentItem];
			screen.AppendLine(picker.gameObject.name + ": " + item.id + (item.unlocked ? ", unlocked" : ", locked"));
		}
		// The y angle is printed with one decimal. Turns add up without wrapping, so it can go
		// below zero.
		screen.AppendLine("model angle: " + this.model.transform.eulerAngles.y.ToString("0.0"));
		return screen.ToString();
	}
}
