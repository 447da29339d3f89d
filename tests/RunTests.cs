using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of a run, each through the host program as a player plays it: from the menu with the tutorial
/// turned off in settings, the run starts; the rider rides, swings the sword (horizontal swipes), dies, resurrects and
/// leaves through the game-over screen; a mission from the missions map ends by its own rule. Enemies come at random,
/// so each script rides long enough for what it waits for; a dead rider waits (time stands still) for a button.
/// </summary>
public class RunTests
{
	static readonly string[] StartARun = { "frames 100", "tap MainWindow.ShowSettings", "frames 2", "tap TutorialToggle", "tap SettingsUI.Exit",
		"tap SettingsUI.OnAnimationEnd", "tap MainWindow.StartGame", "tap StartGameUI.StartGame", "frames 600" };

	/// <summary>Swipes right then left, each drawn and held a moment before it is let go, again and again, for about this many seconds.</summary>
	static IEnumerable<string> Swipes(int seconds)
	{
		return Enumerable.Range(0, seconds).SelectMany(i => new[] { "drag 300 360 900 360 900 360 6", "frames 1", "drag 900 360 300 360 300 360 6", "frames 1" });
	}

	/// <summary>The printed screens, without what the taps of buttons not shown printed before the first.</summary>
	static string[] Screens(string output) { return Player.Screens(output).Where(s => s.Contains("  state: ")).ToArray(); }

	static string[] Script(params IEnumerable<string>[] parts) { return parts.SelectMany(p => p).ToArray(); }

	internal static int Number(string screen, string label)
	{
		Match match = Regex.Match(screen, Regex.Escape(label) + @": (-?\d+)");
		Assert.True(match.Success, label + " not on the screen:\n" + screen);
		return int.Parse(match.Groups[1].Value);
	}

	[Fact]
	public void ARunStartsFromTheMenuOnARoadBuiltAheadAndEnemiesCome()
	{
		// Riding on for a minute and more (a death undone for a gem): a ride may start in runner mode, obstacles only for up to half a minute.
		string[] screens = Screens(Player.Play(SaveTests.SaveWithCoins(0, 10), Script(StartARun, new[] { "screen" },
			Enumerable.Range(0, 25).SelectMany(i => new[] { "frames 90", "screen", "tap ResButtonGO" }))));
		Assert.StartsWith("scene: Game  state: Continue", screens[0]);
		Assert.Matches(@"road ahead: StartTile Cliff1 Cliff2 Cliff3|road ahead: Cliff1 Cliff2 Cliff3 \w+", screens[0]);
		// As the rider goes on, tiles are laid ahead of it: always three or more before it, and the distance grows.
		foreach (string screen in screens.Where(s => s.Contains("state: Continue")))
			Assert.Matches(@"road ahead: \w+ \w+ \w+", screen);
		Assert.True(Number(screens.Last(s => s.Contains("state: Continue")), "DistanceIndicator") > Number(screens[0], "DistanceIndicator") + 80);
		Assert.Contains(screens, s => Regex.IsMatch(s, @"enemy: (Infantry|Archer|Trapper|Horseman) (left|right) \d+"));
	}

	[Fact]
	public void TheSwordKillsEnemiesAndTheirBlowsHurtTheRider()
	{
		// Swinging for a minute and a half, a death undone for a gem each time: then the rider's end screen counts the kills.
		// After more than 1,024 s of game time (a long session), the restart's fade in slow motion still ends.
		string[] screens = Screens(Player.Play(SaveTests.SaveWithCoins(0, 10), Script(new[] { "frames 31000" }, StartARun, Enumerable.Range(0, 18).SelectMany(i => Swipes(5).Concat(new[] { "tap ResButtonGO" })),
			new[] { "frames 3000", "screen", "tap ResSkipButton", "frames 40", "screen", "tap GameOverMenu.RestartGame", "frames 700", "screen" })));
		Assert.Contains("state: WaitingResurrection", screens[0]);
		Assert.Contains("state: GameOverMenu", screens[1]);
		Assert.True(Number(screens[1], "m_LbKillValue") > 0, screens[1]);
		// A blow through the neck beheads: its sound is heard.
		Assert.Matches("sounds: .*m_BeheadSound", screens[0]);
		Assert.Contains("state: Continue", screens[2]);
	}

	[Fact]
	public void TheRiderDiesResurrectsForAGemOnceDiesAgainAndTheCoinsOfTheRunAreSaved()
	{
		string[] screens = Screens(Player.Play(SaveTests.SaveWithCoins(0, 1), Script(StartARun, new[] { "frames 4000", "screen", "tap ResButtonGO", "frames 3", "screen",
			"frames 4000", "screen", "tap ResSkipButton", "frames 40", "screen", "tap GameOverMenu.ReturnMainMenu", "frames 200", "screen",
			"restart", "frames 100", "screen" })));
		Assert.Contains("state: WaitingResurrection", screens[0]);
		Assert.Contains("gems: 1", screens[0]);
		Assert.Contains("gems: 0", screens[1]);
		Assert.Contains("health: 53", screens[1]);
		Assert.Contains("state: WaitingResurrection", screens[2]);
		Assert.Contains("gems: 0", screens[2]);
		string gameOver = screens[3];
		Assert.Contains("state: GameOverMenu", gameOver);
		int distance = Number(gameOver, "m_LbDistanceValue"), score = Number(gameOver, "m_LbScoreValue"), coins = Number(gameOver, "m_LbCoinValue");
		Number(gameOver, "m_LbKillValue");
		Assert.True(distance > 0 && score >= distance - 1 && coins == score / 10, gameOver);
		Assert.Contains("coins: " + coins + "  ", gameOver);
		Assert.StartsWith("scene: MainMenu", screens[4]);
		Assert.Contains("coins: " + coins + "  ", screens[4]);
		Assert.StartsWith("scene: MainMenu", screens[5]);
		Assert.Contains("coins: " + coins + "  ", screens[5]);
	}

	[Fact]
	public void ResurrectingWithNoGemOpensTheInAppWindowWhoseCloseBringsTheButtonsBack()
	{
		string output = Player.Play(Player.NewDataFolder(), Script(StartARun, new[] { "frames 4000", "tap ResButtonGO", "tap ResSkipButton", "tap InAppItem.Buy 5", "screen",
			"tap CloseButton", "tap ExitButton", "screen", "tap ResButtonGO", "tap ExitButton", "tap ResSkipButton", "frames 40", "screen" }));
		string[] screens = Screens(output);
		Assert.Contains("no active ResSkipButton", output);
		Assert.DoesNotContain("no active ResButtonGO", output);
		Assert.Contains("state: WaitingResurrection", screens[0]);
		Assert.Contains("InAppUI/SmallGem/Name: Small Gem Package", screens[0]);
		Assert.Contains("AlertUI/Message: The payment was not made", screens[0]);
		Assert.Contains("gems: 0", screens[0]);
		Assert.DoesNotContain("InAppUI", screens[1]);
		Assert.Contains("state: GameOverMenu", screens[2]);
	}

	[Fact]
	public void ARunBeyondTheBestDistanceShowsTheNewRecordBanner()
	{
		// The rider rides some 40 m in the first two seconds of this look; the banner shows for about two seconds.
		foreach (float best in new[] { 40f, 1000f })
		{
			string[] screens = Screens(Player.Play(SaveTests.SaveWithCoins(0, 0, best), Script(StartARun, Enumerable.Repeat(new[] { "frames 15", "screen" }, 20).SelectMany(l => l))));
			Assert.Equal(best < 100f, screens.Any(s => s.Contains("NewRecord/InGameMenu_NewDistanceRecord: New Distance Record")));
			Assert.DoesNotContain(screens, s => s.Contains("NewKillRecord"));
		}
	}

	[Fact]
	public void TheFirstMissionFromTheMapCompletesAtTenKillsAndPaysOnce()
	{
		// Awakening: kill 10 enemies in one ride; each death is undone for a gem (the button shows only then). Back on the
		// map after the result, an interstitial ad shows.
		string[] screens = Screens(Player.Play(SaveTests.SaveWithCoins(0, 20), Script(new[] { "frames 100", "tap MainWindow.ShowSettings", "frames 2", "tap TutorialToggle",
			"tap SettingsUI.Exit", "tap SettingsUI.OnAnimationEnd", "tap MainWindow.OpenMissionMode", "frames 140", "touch 640 360", "tap MissionStartUI.StartGame",
			"frames 600" }, Enumerable.Range(0, 40).SelectMany(i => Swipes(5).Concat(new[] { "tap ResButtonGO" })),
			new[] { "frames 40", "screen", "tap MissionResultMenu.ReturnMissionScene", "frames 260", "screen" })));
		string result = screens[screens.Length - 2];
		Assert.Contains("state: MissionResultMenu", result);
		Assert.Contains("Awakening", result);
		Assert.Contains("m_LbMissionComplete: Complete", result);
		Assert.True(Number(result, "m_LbKillValue") >= 10, result);
		int earned = Number(result, "m_LbCoinValue");
		Assert.True(earned > 500, result);
		Assert.Contains("coins: " + earned + "  ", result);
		Assert.StartsWith("scene: Missions", screens.Last());
		// The map is reached through the menu, which pays the Novice achievement (1000 coins) to a rider that reached level 2.
		Assert.Contains("coins: " + (earned + (Number(result, "level") >= 2 ? 1000 : 0)) + "  ", screens.Last());
		Assert.Contains("ad: interstitial", screens.Last());
	}

	[Fact]
	public void PauseStopsTheRideAndResumingCountsDownToIt()
	{
		string[] screens = Screens(Player.Play(Player.NewDataFolder(), Script(StartARun, new[] { "frames 30", "tap PauseButton", "screen", "frames 90", "screen",
			"tap MenuUI.ClosePauseMenu", "frames 45", "screen", "frames 105", "screen" })));
		string at = Regex.Match(screens[0], @"at: \S+").Value;
		Assert.Contains("state: Pause", screens[0]);
		// The ride's sounds playing when the pause menu opened wait for the ride, and go on with it.
		Assert.Contains("paused: ", screens[0]);
		Assert.Contains("state: Pause", screens[1]);
		Assert.Contains(at, screens[1]);
		Assert.Contains("state: Pause", screens[2]);
		Assert.Contains("  text: 2", screens[2]);
		Assert.Contains("state: Continue", screens[3]);
		Assert.DoesNotContain("  text: ", screens[3]);
		Assert.DoesNotContain("paused: ", screens[3]);
		Assert.DoesNotContain(at, screens[3]);
	}

	[Fact]
	public void AWatchedAdResurrectsTheRiderForFree()
	{
		// The ad network fetches its first ad half a minute after start, while the player is in the menu.
		string[] screens = Screens(Player.Play(Player.NewDataFolder(), Script(new[] { "frames 950" }, StartARun.Skip(1),
			new[] { "frames 4000", "screen", "tap FreeResurrectButton", "frames 3", "screen" })));
		Assert.Contains("state: WaitingResurrection", screens[0]);
		Assert.Contains("buttons: FreeResurrectButton ResButtonGO ResSkipButton", screens[0]);
		Assert.Contains("gems: 0", screens[0]);
		Assert.DoesNotContain("state: WaitingResurrection", screens[1]);
		Assert.Contains("health: 53", screens[1]);
		Assert.Contains("gems: 0", screens[1]);
	}
}
