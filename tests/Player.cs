using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Starts the game as a player does (the host program, a process of its own) and types a script into it.</summary>
static class Player
{
	public static string NewDataFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>A copy of the in-process test save (see SaveTests.SaveWithCoins) for a game of its own.</summary>
	public static string CopyOf(string dataFolder)
	{
		string copy = NewDataFolder();
		foreach (string file in Directory.GetFiles(dataFolder)) File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
		return copy;
	}

	/// <summary>Runs the script's lines in the game started on that data folder; returns what it printed.</summary>
	public static string Play(string dataFolder, params string[] lines) { return Play(2, dataFolder, lines); }

	/// <summary>The same with the run's chances drawn from that seed (GAME_SEED).</summary>
	public static string Play(int seed, string dataFolder, params string[] lines)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		start.Environment["GAME_DATA_PATH"] = dataFolder;
		start.Environment["GAME_SEED"] = seed.ToString();
		using (Process game = Process.Start(start))
		{
			game.StandardInput.Write(string.Join("\n", lines.Concat(new[] { "quit" })) + "\n");
			game.StandardInput.Close();
			var error = game.StandardError.ReadToEndAsync();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output + error.Result;
		}
	}

	/// <summary>The printed screens, one string each, in order.</summary>
	public static string[] Screens(string output)
	{
		return output.Split("scene: ", StringSplitOptions.RemoveEmptyEntries).Select(s => "scene: " + s).ToArray();
	}
}
