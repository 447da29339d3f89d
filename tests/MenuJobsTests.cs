using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The menu jobs of issue #6: achievements, the alert, the character window, the rider preview, in-app purchases and
/// social posts. Through the host program where a script can reach the job; in this process (the game SaveTests
/// started) where the job needs a test's own call (a paid purchase) or the game-over screen's buttons.
/// </summary>
public class MenuJobsTests
{
	/// <summary>A data folder holding a save with these coins and gems, for a game of its own.</summary>
	static string SaveWith(int coins, int gems)
	{
		SaveTests.SaveWithCoins(coins);
		GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems = gems;
		GlobalVariables.m_CanSave = true;
		DataManager.Save();
		return Player.CopyOf(Application.persistentDataPath);
	}

	/// <summary>The game of this process, in its main menu.</summary>
	static Inventory InMenu()
	{
		SaveTests.SaveWithCoins(0);
		for (int i = 0; i < 30 && (EngineHost.LoadedLevelName != GlobalVariables.m_MainMenuSceneName || Object.FindObjectOfType<MainWindow>() == null); i++)
			EngineHost.RunFrames(10);
		EngineHost.RunFrames(10);
		return GlobalVariables.m_AllData.m_PlayerData.m_Inventory;
	}

	[Fact]
	public void ASpellAtItsLastLevelCompletesItsAchievementOnceInTheMenu()
	{
		string[] screens = Player.Screens(Player.Play(SaveWith(0, 4), "frames 100", "tap MainWindow.ShowCharacterUI", "frames 15",
			"tap CharacterTab.OnTabClick 2", "frames 5", "tap SpellItem.Buy 1", "tap SpellItem.Buy 1", "tap SpellItem.Buy 1", "tap SpellItem.Buy 1",
			"tap CharacterUI.Exit", "frames 10", "tap CharacterUI.OnAnimationEnd", "screen", "tap AchievementWindow.Exit",
			"tap MainWindow.ShowSettings", "tap SettingsUI.Exit", "tap SettingsUI.OnAnimationEnd", "screen"));
		Assert.Contains("gems: 2", screens[0]);
		Assert.Contains("m_ItemName: Spell Level 1 (2 Gems)", screens[0]);
		Assert.Contains("gems: 2", screens[1]);
		Assert.DoesNotContain("m_ItemName", screens[1]);
	}

	[Fact]
	public void AnUnpaidPurchaseShowsTheFailedAlertAndCreditsNothing()
	{
		string[] screens = Player.Screens(Player.Play(Player.NewDataFolder(), "frames 100", "tap MainWindow.ShowInAppUI", "tap InAppItem.Buy 3",
			"screen", "tap AlertUI.Close", "tap InAppUI.Exit", "restart", "frames 100", "screen"));
		Assert.Contains("AlertUI/Message: The payment was not made", screens[0]);
		Assert.Contains("coins: 0  gems: 0", screens[0]);
		Assert.Contains("coins: 0  gems: 0", screens[1]);
		Assert.DoesNotContain("AlertUI", screens[1]);
	}

	[Fact]
	public void TheCharacterWindowUpgradesSpellsAndStatsWithGems()
	{
		string[] screens = Player.Screens(Player.Play(SaveWith(0, 2), "frames 100", "tap MainWindow.ShowCharacterUI", "frames 15",
			"tap SkillsItem.UpgradeHealth", "screen", "tap CharacterTab.OnTabClick 2", "frames 5", "tap SpellItem.Buy 2", "screen",
			"tap SpellItem.Buy 2", "screen", "tap CharacterTab.OnTabClick 3", "frames 5", "screen"));
		Assert.Contains("SkillsItem/m_HealthLabel: 2 / 10", screens[0]);
		Assert.Contains("gems: 0", screens[1]);
		Assert.Contains("m_SpellName: Heal", screens[1]);
		Assert.Contains("SpellItem(Clone)/m_SpellLevel: 1/5", screens[1]);
		Assert.DoesNotContain("Not enough money", screens[1]);
		Assert.Contains("Not enough money", screens[2]);
		Assert.Contains("StatisticsItem/m_MaxKill: 0", screens[3]);
	}

	[Fact]
	public void TheMenuRiderWearsTheEquippedHorseArmourAndWeapons()
	{
		InMenu();
		PlayerData player = GlobalVariables.m_AllData.m_PlayerData;
		Transform horse = Object.FindObjectOfType<MainMenuRider>().transform.GetChild(0);
		RiderAnimationSetup armour = horse.GetComponent<RiderHorse>().m_Saddle.GetComponentInChildren<RiderAnimationSetup>();
		Assert.Equal(player.m_CurrentHorseArmor + "(Clone)", horse.name);
		Assert.Equal(player.m_CurrentArmor + "(Clone)", armour.name);
		Assert.Equal(player.m_CurrentSword + "(Clone)", armour.m_RightHandNode.GetChild(0).name);
		Assert.Equal(player.m_CurrentBow + "(Clone)", armour.m_RiderBowNode.GetChild(0).name);
	}

	[Fact]
	public void APaidPurchaseCreditsThePackAndCountsIt()
	{
		Inventory inventory = InMenu();
		int gems = inventory.m_Gems, bought = GlobalVariables.m_PurchasedItemCounts[6];
		Program.Command("tap MainWindow.ShowInAppUI");
		GoogleIAB.TestAnswersPaid = true;
		try { Program.Command("tap InAppItem.Buy 7"); }
		finally { GoogleIAB.TestAnswersPaid = false; }
		string screen = Program.Screen();
		Program.Command("tap AlertUI.Close");
		Program.Command("tap InAppUI.Exit");
		Assert.Contains("AlertUI/Message: Gems Large: 25", screen);
		Assert.Contains("gems: " + (gems + 25), screen);
		Assert.Equal(bought + 1, PlayerPrefs.GetInt("6"));
		DataManager.Load();
		Assert.Equal(gems + 25, GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems);
	}

	[Fact]
	public void PostingTheScoreToFacebookAndTwitterGivesAGemEachOnceADay()
	{
		Inventory inventory = InMenu();
		int gems = inventory.m_Gems;
		GlobalVariables.m_LastFacebookPostTime = GlobalVariables.m_LastTwitterPostTime = GlobalVariables.m_CurrentTime = DateTime.Now.AddDays(-1);
		Application.CaptureScreenshot(GlobalVariables.m_CapturedImageName);
		GameObject gameOver = new GameObject("GameOverMenu");
		gameOver.SetActive(false);
		GameOverMenu menu = gameOver.AddComponent<GameOverMenu>();
		menu.PostToFacebook();
		Assert.Contains("AlertUI/Title: Current Score Will Be Posted Title", Program.Screen());
		Program.Command("tap AlertUI.Confirm");
		menu.PostToTwitter();
		Program.Command("tap AlertUI.Confirm");
		menu.PostToFacebook();
		Program.Command("tap AlertUI.Confirm");
		Object.Destroy(gameOver);
		Assert.Equal(gems + 2, inventory.m_Gems);
		Assert.True(GlobalVariables.m_LastFacebookPostTime > GlobalVariables.m_CurrentTime && GlobalVariables.m_LastTwitterPostTime > GlobalVariables.m_CurrentTime);
	}
}
