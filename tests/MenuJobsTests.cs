/*
 * Drives the menu jobs mostly by starting the host program as its own process through Player.Play
 * with a script of commands, splitting what it prints into screens and checking text on each.
 * Saves come from a fresh temporary folder or from SaveTests.SaveWithCoins. The paid-purchase test
 * instead works the game of this process through Program.Command and Program.Screen, with
 * GoogleIAB.TestAnswersPaid set only around its one buy. The game-over tests share the ToGameOver
 * script and keep only screens that show a state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu jobs: achievements, the alert, the character window, the rider preview, in-app purchases, and
/// the game-over screen's social posts and coin-doubler video. Through the host program; in this process (the game
/// SaveTests started) where the job needs a test's own call (a paid purchase).
/// </summary>
public class MenuJobsTests
{
	/// <summary>The game of this process, in its main menu.</summary>
	static Inventory InMenu()
	{
		// The returned folder is not needed here: the inventory is read from the global data of
		// this process after the save.
		SaveTests.SaveWithCoins(0);
		return GlobalVariables.m_AllData.m_PlayerData.m_Inventory;
	}

	[Fact]
	public void ASpellAtItsLastLevelCompletesItsAchievementOnceInTheMenu()
	{
		// screens[0] is taken after leaving the character window and screens[1] after a round trip
		// through the settings, so the achievement alert must not show again there.
		string[] screens = Player.Screens(Player.Play(SaveTests.SaveWithCoins(0, 4), "frames 100", "tap MainWindow.ShowCharacterUI", "frames 15",
			"tap CharacterTab.OnTabClick 2", "frames 5", "tap SpellItem.Buy 1", "tap SpellItem.Buy 1", "tap SpellItem.Buy 1", "tap SpellItem.Buy 1",
			"tap CharacterUI.Exit", "frames 10", "tap CharacterUI.OnAnimationEnd", "screen", "tap AchievementWindow.Exit",
			"tap MainWindow.ShowSettings", "tap SettingsUI.Exit", "tap SettingsUI.OnAnimationEnd", "screen"));
		// The same gem count on both screens shows the reward was paid once.
		Assert.Contains("gems: 2", screens[0]);
		Assert.Contains("m_ItemName: Shield of Mars (Reward : 2 Gems)", screens[0]);
		Assert.Contains("gems: 2", screens[1]);
		Assert.DoesNotContain("m_ItemName", screens[1]);
	}

	[Fact]
	public void AnUnpaidPurchaseShowsTheFailedAlertAndCreditsNothing()
	{
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 100", "tap MainWindow.ShowInAppUI", "tap InAppItem.Buy 3",
			"screen", "tap CloseButton", "tap InAppUI.Exit", "restart", "frames 100", "screen", "tap GoogleIAB.purchaseProduct"));
		// The tap after the last "screen" prints no scene of its own, so its message lands at the
		// end of screens[1].
		Assert.Contains("no active GoogleIAB", screens[1]);
		Assert.Contains("AlertUI/Message: The payment was not made", screens[0]);
		// Neither screen shows coins or gems, both before the restart and after it.
		Assert.Contains("coins: 0  gems: 0", screens[0]);
		Assert.Contains("coins: 0  gems: 0", screens[1]);
		Assert.DoesNotContain("AlertUI", screens[1]);
	}

	[Fact]
	public void TheCharacterWindowUpgradesSpellsAndStatsWithGems()
	{
		// The health upgrade, then the first spell buy, bring the gems to 0, so the second buy
		// must fail with the money message.
		string[] screens = Player.Screens(Player.Play(SaveTests.SaveWithCoins(0, 2), "frames 100", "tap MainWindow.ShowCharacterUI", "frames 15",
			"tap SkillsItem.UpgradeHealth", "screen", "tap CharacterTab.OnTabClick 2", "frames 5", "tap SpellItem.Buy 2", "screen",
			"tap SpellItem.Buy 2", "frames 1", "screen", "tap CharacterTab.OnTabClick 3", "frames 5", "screen"));
		Assert.Contains("SkillsItem/m_HealthLabel: 2 / 10", screens[0]);
		Assert.Contains("gems: 0", screens[1]);
		Assert.Contains("m_SpellName: Heal", screens[1]);
		Assert.Contains("SpellItem(Clone)/m_SpellLevel: 1/5", screens[1]);
		Assert.DoesNotContain("Not enough money", screens[1]);
		Assert.Contains("Not enough money", screens[2]);
		Assert.Contains("StatisticsItem/m_MaxKill: 0", screens[3]);
	}

	[Fact]
	public void TheMenuRiderHoldsTheAxeEquippedInTheMarket()
	{
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 100", "screen", "tap MainWindow.ShowMarketUI", "frames 15",
			"tap MarketTab.CreateItems 2", "frames 5", "tap MarketItem.Equip 1", "screen"));
		Assert.Contains("rider: Saddle Clothes  in hand: SteelSword  carried: Ordinary", screens[0]);
		Assert.Contains("rider: Saddle Clothes  in hand: SteelAxe  carried: Ordinary", screens[1]);
	}

	[Fact]
	public void APaidPurchaseCreditsThePackAndCountsIt()
	{
		Inventory inventory = InMenu();
		// The count for key 6 is read before the buy, so the check after it can expect exactly one
		// more.
		int gems = inventory.m_Gems, bought = GlobalVariables.m_PurchasedItemCounts[6];
		Program.Command("tap MainWindow.ShowInAppUI");
		GoogleIAB.TestAnswersPaid = true;
		// The finally resets the flag even if the command throws, so later commands in this
		// process get unpaid answers again.
		try { Program.Command("tap InAppItem.Buy 7"); }
		finally { GoogleIAB.TestAnswersPaid = false; }
		string screen = Program.Screen();
		Program.Command("tap AlertUI.Close");
		Program.Command("tap InAppUI.Exit");
		// The menu's keys that wipe the saved preferences are a debug build's only.
		Program.Command("key D");
		Program.Command("key R");
		// Had the keys wiped the preferences, this key and the purchase count checked below would
		// be gone.
		Assert.True(PlayerPrefs.HasKey("SelectedLanguage"));
		Assert.Contains("AlertUI/Message: 25 Gems", screen);
		Assert.Contains("gems: " + (gems + 25), screen);
		Assert.Equal(bought + 1, PlayerPrefs.GetInt("6"));
		// Reloading from the save shows the 25 gems were written out, not only held in memory.
		DataManager.Load();
		Assert.Equal(gems + 25, GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems);
	}

	/// <summary>From the menu (tutorial off in settings) through a run whose rider dies and is not brought back, to the game-over screen.</summary>
	static readonly string[] ToGameOver = { "frames 100", "tap MainWindow.ShowSettings", "frames 2", "tap TutorialToggle", "tap SettingsUI.Exit",
		"tap SettingsUI.OnAnimationEnd", "tap MainWindow.StartGame", "tap StartGameUI.StartGame", "frames 4600", "tap ResSkipButton", "frames 40" };

	static string[] GameOverScreens(params string[] lines)
	{
		// Only entries with a state line are kept; any text printed before the first scene also
		// becomes an entry when split, and is dropped here.
		return Player.Screens(Player.Play(Player.NewDataFolder(), ToGameOver.Concat(lines).ToArray())).Where(s => s.Contains("  state: ")).ToArray();
	}

	[Fact]
	public void PostingTheScoreToFacebookAndTwitterGivesAGemEachOnceADay()
	{
		// The coin-doubler offer comes first on the game-over screen and is refused; then each post is made twice.
		string[] screens = GameOverScreens("tap CloseButton", "tap GameOverMenu.PostToFacebook", "screen", "tap ConfirmButton", "screen",
			"tap GameOverMenu.PostToFacebook", "tap ConfirmButton", "screen", "tap GameOverMenu.PostToTwitter", "tap ConfirmButton", "screen",
			"tap GameOverMenu.PostToTwitter", "tap ConfirmButton", "screen");
		Assert.Contains("state: GameOverMenu", screens[0]);
		Assert.Contains("AlertUI/Title: Your current score will be posted", screens[0]);
		Assert.Contains("gems: 0", screens[0]);
		Assert.Contains("gems: 1", screens[1]);
		Assert.DoesNotContain("AlertUI", screens[1]);
		Assert.Contains("gems: 1", screens[2]);
		Assert.Contains("gems: 2", screens[3]);
		Assert.Contains("gems: 2", screens[4]);
	}

	[Fact]
	public void TheCoinDoublerVideoAfterAGameOverDoublesTheCoinsOfTheRun()
	{
		// screens[0] is the offer, screens[1] follows its acceptance, and screens[2] comes after
		// returning to the menu and restarting the program.
		string[] screens = GameOverScreens("screen", "tap ConfirmButton", "screen", "tap ConfirmButton", "tap GameOverMenu.ReturnMainMenu", "frames 200", "restart", "frames 100", "screen");
		Assert.Contains("AlertUI/Title: Double your coins?", screens[0]);
		int earned = RunTests.Number(screens[0], "m_LbCoinValue");
		Assert.True(earned > 0, screens[0]);
		Assert.Contains("coins: " + earned + "  ", screens[0]);
		// With 30 coins earned in the run, the label must read "60 Coins" and the total "coins:
		// 60".
		Assert.Contains("m_LbCoinValue: " + 2 * earned + " Coins", screens[1]);
		Assert.Contains("coins: " + 2 * earned + "  ", screens[1]);
		Assert.DoesNotContain("AlertUI", screens[1]);
		Assert.StartsWith("scene: MainMenu", screens[2]);
		// The doubled coins are still there after the restart, so they were saved.
		Assert.Contains("coins: " + 2 * earned + "  ", screens[2]);
		// Refused, then the run restarted in place: the next game over offers the video again.
		string[] again = GameOverScreens("tap CloseButton", "tap GameOverMenu.RestartGame", "frames 6000", "tap ResSkipButton", "frames 40", "screen");
		// Only the last screen is checked, as it comes after the second death.
		Assert.Contains("AlertUI/Title: Double your coins?", again.Last());
	}
}
