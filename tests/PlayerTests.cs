using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rider's jobs in a run, each through the host program as a player plays it: from the menu into the game, then gestures.</summary>
public class PlayerTests
{
	// From the menu to the road: the intro ends and the run goes on (Continue) or the tutorial starts.
	static readonly string[] IntoTheRun = { "frames 100", "tap MainWindow.StartGame", "frames 5", "tap StartGameUI.StartGame", "frames 700" };
	const string SwingLeft = "drag 700 360 500 360 4", SwingRight = "drag 580 360 780 360 4";

	/// <summary>
	/// A save of a rider with health and magic raised to their limits, the tutorial on or off, for a game of its own.
	/// Enemies come at random, so a seasoned rider lives through the longer jobs.
	/// </summary>
	static string SeasonedRider(bool tutorial)
	{
		SaveTests.SaveWithCoins(0);
		AllData data = GlobalVariables.m_AllData;
		int health = data.m_PlayerData.m_Health, magic = data.m_PlayerData.m_Magic;
		bool wasTutorial = data.m_Tutorial;
		data.m_PlayerData.m_Health = data.m_PlayerData.m_HealthLimit;
		data.m_PlayerData.m_Magic = data.m_PlayerData.m_MagicLimit;
		data.m_Tutorial = tutorial;
		GlobalVariables.m_CanSave = true;
		DataManager.Save();
		string folder = Player.CopyOf(Application.persistentDataPath);
		data.m_PlayerData.m_Health = health;
		data.m_PlayerData.m_Magic = magic;
		data.m_Tutorial = wasTutorial;
		GlobalVariables.m_CanSave = true;
		DataManager.Save();
		return folder;
	}

	static string[] Play(string folder, IEnumerable<string> lines, int seed = 2) { return Player.Screens(Player.Play(seed, folder, IntoTheRun.Concat(lines).ToArray())); }

	/// <summary>Swings (left, right or both in turn) with a look at the screen after each.</summary>
	static IEnumerable<string> Swings(int count, params string[] swings)
	{
		for (int i = 0; i < count; i++)
		{
			yield return swings[i % swings.Length];
			yield return "frames 12";
			yield return "screen";
		}
	}

	static int MostKills(IEnumerable<string> screens)
	{
		return screens.Select(s => Regex.Match(s, @"KillIndicator: (\d+)")).Where(m => m.Success).Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(0).Max();
	}

	static string Rider(string screen) { return screen.Split('\n').First(l => l.StartsWith("rider: ")); }

	/// <summary>A look at the screen every half second.</summary>
	static IEnumerable<string> Looks(int count) { return Enumerable.Repeat(new[] { "frames 15", "screen" }, count).SelectMany(l => l); }

	[Fact]
	public void TheRiderRidesTheRoadAndTakesTheForkOnItsSide()
	{
		// A first start with the tutorial turned off in the settings, so that the save (and with seed 8 the run) is always the
		// same: the fourth tile is a fork (Cliff4), where after WP_04 the road parts into WP_05L..WP_09L and WP_05R..WP_09R.
		string[] tutorialOff = { "frames 100", "tap MainWindow.ShowSettings", "frames 2", "tap TutorialToggle", "tap SettingsUI.Exit", "tap SettingsUI.OnAnimationEnd" };
		foreach (string side in new[] { "L", "R" })
		{
			string[] lines = tutorialOff.Concat(IntoTheRun).Concat(new[] { side == "L" ? "tilt -0.5 0 -0.8" : "tilt 0.5 0 -0.8" }).Concat(Looks(55)).ToArray();
			string[] screens = Player.Screens(Player.Play(8, Player.NewDataFolder(), lines));
			string[] tiles = screens.Select(s => Regex.Match(s, @"at: (\w+)\(Clone\)/")).Where(m => m.Success).Select(m => m.Groups[1].Value).Distinct().ToArray();
			Assert.True(tiles.Length >= 4, string.Join(" ", tiles));
			Assert.Contains(screens, s => Regex.IsMatch(s, @"at: \w+4\(Clone\)/WP_09" + side + " "));
			Assert.DoesNotContain(screens, s => Regex.IsMatch(s, @"at: \w+4\(Clone\)/WP_0[5-9]" + (side == "L" ? "R" : "L") + " "));
		}
	}

	[Fact]
	public void AFreshSaveRunsTheTutorialToItsEndByDoingEachStep()
	{
		// Each step's gesture, done twice in case the first falls before the step takes it: tilt both ways, a swipe up, a swipe
		// to the left bent from low to high and one to the right, a double tap for the bow, taps at the enemy ahead (the
		// arrow-type button between), a swipe down once the rune is taken. A pause keeps the run's data over a restart.
		List<string> lines = new List<string>();
		for (int i = 0; i < 3; i++) lines.AddRange(new[] { "tilt -0.6 0 -0.8", "frames 15", "screen", "tilt 0.6 0 -0.8", "frames 15", "screen" });
		lines.Add("tilt 0 0 -1");
		lines.AddRange(Looks(4));
		foreach (string gesture in new[] { "drag 640 300 640 500 4", "drag 640 300 640 500 4", "drag 700 360 500 260 500 560 4", "drag 700 360 500 260 500 560 4",
			"drag 580 360 780 260 780 560 4", "drag 580 360 780 260 780 560 4" })
		{
			lines.Add(gesture);
			lines.AddRange(Looks(4));
		}
		lines.AddRange(new[] { "touch 640 360", "touch 640 360" });
		lines.AddRange(Looks(4));
		for (int i = 0; i < 14; i++) lines.AddRange(i == 4 ? new[] { "tap ToggleArrow", "touch 640 330", "frames 20", "screen" } : new[] { "touch 640 330", "frames 20", "screen" });
		lines.Add("drag 640 500 640 250 4");
		lines.AddRange(Looks(12));
		lines.AddRange(new[] { "tap MenuUI.OpenPauseMenu", "frames 5", "restart" });
		string[] screens = Play(Player.NewDataFolder(), lines.Concat(IntoTheRun).Concat(new[] { "screen" }));

		Assert.Contains("state: Tutorial", screens[0]);
		int last = 0;
		foreach (string label in new[] { "You can steer", "You jumped", "You attacked on your left", "You attacked on your right", "You changed your weapon",
			"You shot both kinds of arrow", "You cast a spell", "You are ready!" })
		{
			int at = System.Array.FindIndex(screens, s => s.Contains(label));
			Assert.True(at > last, label + " at screen " + at + ", after " + last);
			last = at;
		}
		// The arrow-type button switched from the explosive arrow (its count shown on the button) to the ordinary one.
		Assert.Contains(screens, s => s.Contains(": Tap the arrow button to change the arrow type") && s.Contains("ToggleArrow/ExplosionArrowCount/Count: "));
		Assert.DoesNotContain(screens, s => s.Contains(": Well done! You shot both kinds of arrow") && s.Contains("ExplosionArrowCount"));
		Assert.Contains("state: Continue", screens[screens.Length - 2]);
		// Started again, the run goes on without the tutorial.
		Assert.Contains("state: Continue", screens[screens.Length - 1]);
		Assert.DoesNotContain("TutorialUI/", screens[screens.Length - 1]);
	}

	[Fact]
	public void TiltingSteersTheRiderLeftThenRightAndRoadAssistBringsItBack()
	{
		// Let go, the rider keeps its place; with road assist turned on in the settings it eases back to the middle.
		foreach (bool assist in new[] { false, true })
		{
			string[] settings = assist ? new[] { "frames 100", "tap MainWindow.ShowSettings", "frames 2", "tap RoadAssistToggle", "tap SettingsUI.Exit", "tap SettingsUI.OnAnimationEnd" } : new string[0];
			string[] screens = Player.Screens(Player.Play(SeasonedRider(false), settings.Concat(IntoTheRun).Concat(new[] { "screen", "tilt -0.6 0 -0.8", "frames 30", "screen",
				"tilt 0.6 0 -0.8", "frames 60", "screen", "tilt 0 0 -1", "frames 45", "screen" }).ToArray()));
			Assert.Contains("across: 0.00", Rider(screens[0]));
			Assert.Contains("across: -1.00", Rider(screens[1]));
			Assert.Contains("across: 1.00", Rider(screens[2]));
			Assert.Contains(assist ? "across: 0.00" : "across: 1.00", Rider(screens[3]));
		}
	}

	[Fact]
	public void ASwipeUpJumpsAndTheRiderLands()
	{
		string[] screens = Play(SeasonedRider(false), new[] { "screen", "drag 640 300 640 500 4", "frames 2", "screen", "frames 40", "screen" });
		Assert.DoesNotContain("in the air", Rider(screens[0]));
		Assert.Contains("in the air", Rider(screens[1]));
		Assert.DoesNotContain("in the air", Rider(screens[2]));
		Assert.Contains("state: Continue", screens[2]);
	}

	[Fact]
	public void AJumpOverALowObstacleLeavesTheHealthAsItWas()
	{
		// With seed 3 a low obstacle lies across the middle of the road some 3 s into the ride: ridden into, it hurts; jumped, not.
		foreach (bool jump in new[] { false, true })
		{
			string[] screens = Play(SeasonedRider(false), new[] { "frames 70", "screen", jump ? "drag 640 300 640 500 4" : "frames 4", "frames 40", "screen" }, 3);
			Assert.Contains("health: 75", Rider(screens[0]));
			Assert.Contains(jump ? "health: 75" : "health: 60", Rider(screens[1]));
		}
	}

	[Fact]
	public void ATrapHurtsARiderThatRidesOverItNotOneThatSteersRound()
	{
		// With seed 9 a Trapper lays its trap in the middle of the road ahead of the rider some 2 s into the ride.
		foreach (bool steer in new[] { false, true })
		{
			string[] screens = Play(SeasonedRider(false), new[] { "frames 20", "screen", steer ? "tilt 0.6 0 -0.8" : "tilt 0 0 -1", "frames 15", "tilt 0 0 -1", "frames 30", "screen" }, 9);
			Assert.Contains("enemy: Trapper", screens[0]);
			Assert.Contains("health: 75", Rider(screens[0]));
			Assert.Contains(steer ? "health: 75" : "health: 60", Rider(screens[1]));
		}
	}

	[Fact]
	public void LeftSwingsKillAnEnemy()
	{
		string[] screens = Play(SeasonedRider(false), Swings(80, SwingLeft));
		// Each swing is heard, not only the first (a sound left paused would only resume).
		int heard = screens.Count(s => s.Contains("rider: AttackLeft") && Regex.IsMatch(s, "sounds: .*m_SwingSound"));
		Assert.True(heard > 20, heard + " of " + screens.Count(s => s.Contains("rider: AttackLeft")) + " swings heard");
		Assert.DoesNotContain(screens, s => s.Contains("rider: AttackRight"));
		Assert.True(MostKills(screens) > 0);
	}

	[Fact]
	public void RightSwingsKillAnEnemy()
	{
		string[] screens = Play(SeasonedRider(false), Swings(80, SwingRight));
		Assert.Contains(screens, s => s.Contains("rider: AttackRight"));
		Assert.DoesNotContain(screens, s => s.Contains("rider: AttackLeft"));
		Assert.True(MostKills(screens) > 0);
	}

	[Fact]
	public void ADoubleTapChangesToTheBowWhoseArrowKills()
	{
		List<string> lines = new List<string> { "touch 640 360", "touch 640 360", "frames 20", "screen" };
		for (int i = 0; i < 30; i++) lines.AddRange(new[] { "touch 640 330", "frames 20", "screen" });
		string[] screens = Play(SeasonedRider(false), lines);
		Assert.StartsWith("rider: Idle Bow", Rider(screens[0]));
		Assert.Contains(screens, s => s.Contains("rider: AttackBow Bow"));
		Assert.True(MostKills(screens) > 0);
	}

	[Fact]
	public void ASwipeDownAtFullManaCastsTheSpell()
	{
		// Swings keep enemies off while the mana fills; the last seconds are ridden without swinging, then the swipe down.
		string[] screens = Play(SeasonedRider(false), Swings(70, SwingLeft, SwingRight).Concat(new[] { "frames 60", "screen", "drag 640 500 640 250 4", "screen", "frames 60", "screen" }), 5);
		string full = screens[screens.Length - 3], cast = screens[screens.Length - 2], after = screens[screens.Length - 1];
		Assert.Contains("mana: 100", Rider(full));
		Assert.DoesNotContain("spell:", Rider(full));
		Assert.StartsWith("rider: UseSpell", Rider(cast));
		Assert.Contains("spell: ", Rider(cast));
		Assert.DoesNotContain("UseSpell", Rider(after));
	}
}
