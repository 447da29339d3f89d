/*
 * Drives the game through the test host one scripted session at a time and checks the text screens
 * it prints. Each test gives Player.Play a data folder and a list of commands: frame steps, taps
 * on named handlers (some with numbers), touches, restarts and "screen" dumps. Player.Screens
 * splits that output so that screens[i] holds the dump from the i-th "screen" command. Fresh
 * folders come from Player.NewDataFolder, and a funded one from SaveTests.SaveWithCoins. The
 * market test runs Play twice on one folder to check what the first run saved.
 */
using System.Linq;
using Xunit;

/// <summary>The menu jobs of the start, each through the host program as a player plays it.</summary>
public class MenuTests
{
	[Fact]
	public void FirstStartChecksTheSpeedThenShowsTheMenu()
	{
		// A new folder shows the speed check after one frame, and 100 more frames bring the menu
		// with all three counters at zero.
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 1", "screen", "frames 100", "screen"));
		Assert.StartsWith("scene: FpsCheck", screens[0]);
		Assert.StartsWith("scene: MainMenu", screens[1]);
		Assert.Contains("coins: 0  gems: 0  level: 0", screens[1]);
		Assert.Contains("MM_StartButton: Start", screens[1]);
	}

	[Fact]
	public void MusicPlaysFromTheFirstStartAndTheSlidersSetTheVolumes()
	{
		// screens[0] and [1] come before and after the speed check, [2] comes just after settings
		// open, and [3] comes after slider 1 is set to 0.25, slider 2 to 0.8, and settings close.
		// screens[4] is dumped straight after [3] with no frames between.
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 1", "screen", "frames 100", "screen",
			"tap MainWindow.ShowSettings", "frames 2", "screen", "tap UISlider.value 1 0.25", "tap UISlider.value 2 0.8", "tap SettingsUI.Exit", "frames 2", "screen", "screen"));
		// The menu's music fades in on the first start and goes on through the speed check: the slider's 0.5 times the menu's 0.4.
		Assert.StartsWith("scene: FpsCheck", screens[0]);
		Assert.Contains("music: MainMenuMusic 0.00", screens[0]);
		Assert.Contains("music: MainMenuMusic 0.20", screens[1]);
		Assert.Contains("sounds: m_SettingsOpenSound 0.50", screens[2]);
		// Slider 1 at 0.25 times the menu's 0.4 gives 0.10. The close sound plays at slider 2's
		// new 0.8, while the open sound played at its starting 0.50.
		Assert.Contains("music: MainMenuMusic 0.10", screens[3]);
		Assert.Contains("sounds: m_SettingsCloseSound 0.80", screens[3]);
		// No frames pass between screens 3 and 4, and the test expects the close sound to be
		// listed on one screen only.
		Assert.DoesNotContain("sounds:", screens[4]);
	}

	[Fact]
	public void MarketSellsWhatThePlayerCanPayAndRefusesTheRest()
	{
		string folder = SaveTests.SaveWithCoins(3000);
		string[] screens = Player.Screens(Player.Play(folder, "frames 100",
			"tap MainWindow.ShowMarketUI", "frames 15", "tap MarketTab.CreateItems 5", "frames 5",
			"tap MarketItem.Buy 3", "screen", "tap MarketItem.Buy 1", "frames 1", "screen", "tap NoButton", "screen", "tap MarketItem.Buy 1", "tap YesButton", "frames 1", "screen"));
		// Starting from 3000 coins, buying item 3 leaves 750, so that item costs 2250. It is then
		// offered for equipping.
		Assert.Contains("coins: 750", screens[0]);
		Assert.DoesNotContain("Not enough money", screens[0]);
		Assert.Contains("MarketItem(Clone)/EquipButton/Label: Equip", screens[0]);
		Assert.Contains("coins: 750", screens[1]);
		// Item 1 costs more than the 750 left, so buying it is refused and the coins stay at 750.
		Assert.Contains("Not enough money", screens[1]);
		// NoButton closes the refusal and leaves the market items showing.
		Assert.DoesNotContain("Not enough money", screens[2]);
		Assert.Contains("MarketItem(Clone)", screens[2]);
		Assert.DoesNotContain("Not enough money", screens[3]);
		// Tapping YesButton after a second refusal leaves the market and opens the gold packages
		// of InAppUI.
		Assert.DoesNotContain("MarketItem(Clone)", screens[3]);
		Assert.Contains("InAppUI/SmallGold/Name: Small Gold Package", screens[3]);
		// Quitting sends the game to the background first, which saves the purchase.
		Assert.Contains("coins: 750", Player.Play(folder, "frames 100", "screen"));
	}

	[Fact]
	public void EquippingAnAxeShowsItEquipped()
	{
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 100", "tap MainWindow.ShowMarketUI", "frames 15",
			"tap MarketTab.CreateItems 2", "frames 5", "screen", "tap MarketItem.Equip 1", "screen"));
		// Before equipping, the item bought in a new folder offers Equip and shows no
		// EquippedButton; tapping Equip on item 1 swaps in the Equipped label.
		Assert.Contains("MarketItem(Clone)/EquipButton/Label: Equip", screens[0]);
		Assert.DoesNotContain("EquippedButton", screens[0]);
		Assert.Contains("MarketItem(Clone)/EquippedButton/Label: Equipped", screens[1]);
	}

	[Fact]
	public void SettingsAreKeptAfterARestart()
	{
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 100", "tap MainWindow.ShowSettings", "frames 2",
			"tap TutorialToggle", "tap ReverseAxisToggle", "tap UISlider.value 1 0.25", "frames 450", "tap SettingsUI.Exit",
			"tap SettingsUI.OnAnimationEnd", "restart", "frames 100", "tap MainWindow.ShowSettings", "frames 2", "screen"));
		// Each toggle is tapped once, so the test expects the tutorial to start on and reverse
		// axis to start off. Both flips and slider 1's 0.25 must come back after the restart.
		string settings = screens.Last();
		Assert.Contains("TutorialToggle: [ ]", settings);
		Assert.Contains("ReverseAxisToggle: [x]", settings);
		Assert.Contains("MusicSlider: 0.25", settings);
	}

	[Fact]
	public void MissionsMapBriefsThePickedMissionAndGoesBackToTheMenu()
	{
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 100", "tap MainWindow.OpenMissionMode",
			"frames 140", "touch 640 360", "screen", "tap MissionStartUI.OnAnimationEnd", "tap MissionSelection.BackToMainMenu",
			"frames 45", "screen", "frames 255", "screen"));
		// The touch at 640 360 picks the mission Awakening, whose name and 500-coin reward the
		// brief in screens[0] shows.
		Assert.StartsWith("scene: Missions", screens[0]);
		Assert.Contains("Name: Awakening", screens[0]);
		Assert.Contains("Reward: 500 Coins", screens[0]);
		// The loading screen's banner, and the menu's from 5 s after it opens.
		Assert.StartsWith("scene: Transition", screens[1]);
		Assert.Contains("ad: banner", screens[1]);
		Assert.StartsWith("scene: MainMenu", screens[2]);
		Assert.Contains("ad: banner", screens[2]);
	}
}
