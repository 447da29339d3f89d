// The start: does the Unity player's part and no more. It registers a builder for each scene, loads the first scene
// and runs frames, taking the player's input as typed lines (standard input, or the file named on the command line):
//   frames N                 run N frames (30 a second)
//   tap Type.Method [n] [arg] call the handler a button's onClick would call, on the n-th active Type (from 1, in screen order);
//                            a property instead of a method is set to arg (a slider dragged to a value)
//   tap Name                 tap the active object of that name (NGUI's OnClick: a toggle flips, a button runs onClick)
//   touch X Y | drag X1 Y1 X2 Y2 [X3 Y3 ...] [frames] | key K | tilt X Y Z
//   screen                   print the scene, the game state, the music and sounds (and those paused), the buttons and every
//                            active text, label, toggle and slider (in the menu also the rider shown; in a run the rider, the
//                            road ahead and the enemies)
//   restart                  end the program and start it again on the rest of the input (saved data kept)
//   quit                     stop (sent to the background first, as a device closing the game does)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (line.Trim() == "restart") return Restart(input);
			string output = Command(line);
			if (output == null) break;
			if (output.Length > 0) Console.WriteLine(output);
		}
		Background();
		return 0;
	}

	/// <summary>Closing the game on a device first sends it to the background: each script's OnApplicationPause(true) runs (and saves).</summary>
	static void Background()
	{
		foreach (GameObject go in Object.FindObjectsOfType<MonoBehaviour>().Select(mb => mb.gameObject).Distinct().ToArray())
			go.SendMessage("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A new run of this program fed the rest of the input, as a player closing and reopening the game.</summary>
	static int Restart(TextReader input)
	{
		Background();
		string self = Environment.ProcessPath;
		System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(self) { RedirectStandardInput = true, UseShellExecute = false };
		if (System.IO.Path.GetFileNameWithoutExtension(self) == "dotnet") start.ArgumentList.Add(typeof(Program).Assembly.Location);
		Console.Out.Flush();
		using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
		{
			process.StandardInput.Write(input.ReadToEnd());
			process.StandardInput.Close();
			process.WaitForExit();
			return process.ExitCode;
		}
	}

	/// <summary>Registers the scenes and loads the first one, as the player does at launch.</summary>
	public static void Start()
	{
		EngineHost.Reset();
		Scenes.Register();
		Application.LoadLevel(GlobalVariables.m_MainMenuSceneName);
	}

	/// <summary>Carries out one typed line; returns what it prints, or null to stop.</summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		switch (words[0])
		{
			case "frames": EngineHost.RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1); return "";
			case "tap": return Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 1, words.Length > 3 ? words[3] : null);
			case "touch": Touches(new[] { new Vector2(float.Parse(words[1]), float.Parse(words[2])), new Vector2(float.Parse(words[1]), float.Parse(words[2])) }, 1); return "";
			case "drag":
				// Through each point in turn (a bent swipe has three or more), the last number, if odd, the frames of each leg.
				float[] numbers = words.Skip(1).Select(float.Parse).ToArray();
				Touches(Enumerable.Range(0, numbers.Length / 2).Select(i => new Vector2(numbers[2 * i], numbers[2 * i + 1])).ToArray(), numbers.Length % 2 == 1 ? (int)numbers[numbers.Length - 1] : 4);
				return "";
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); EngineHost.Frame(); return "";
			case "tilt": Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3])); return "";
			case "screen": return Screen();
			case "quit": return null;
			default: return "unknown command: " + words[0];
		}
	}

	// The last tap, as the device counts taps: one begun soon after it at about the same place is the next tap of a double tap.
	static float s_LastTapTime = -1f;
	static Vector2 s_LastTapAt;
	static int s_LastTapCount;

	/// <summary>A finger put down at the first point, moved over the frames to each next one and lifted at the last.</summary>
	static void Touches(Vector2[] points, int frames)
	{
		Vector2 from = points[0], to = points[points.Length - 1];
		int legs = points.Length - 1;
		int tapCount = s_LastTapTime >= 0f && Time.realtimeSinceStartup - s_LastTapTime <= 0.3f && (from - s_LastTapAt).sqrMagnitude < 1600f ? s_LastTapCount + 1 : 1;
		Vector2 last = from;
		for (int i = 0; i <= frames * legs + 1; i++)
		{
			float t = frames == 0 ? legs : Mathf.Clamp((float)(i - 1) / frames, 0f, legs);
			int leg = Math.Min((int)t, legs - 1);
			Vector2 at = i == 0 ? from : Vector2.Lerp(points[leg], points[leg + 1], t - leg);
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames * legs + 1 ? TouchPhase.Ended : at == last ? TouchPhase.Stationary : TouchPhase.Moved;
			Input.SetTouches(new Touch { fingerId = 0, position = at, deltaPosition = at - last, deltaTime = EngineHost.FrameSeconds, tapCount = tapCount, phase = phase });
			last = at;
			EngineHost.Frame();
		}
		s_LastTapTime = legs == 1 && from == to ? Time.realtimeSinceStartup : -1f;
		s_LastTapAt = to;
		s_LastTapCount = tapCount;
	}

	// A tap is handled inside the next frame, at its time and before its updates, as NGUI's UICamera passes it on in its Update.
	static string Tap(string handler, int index, string argument)
	{
		int dot = handler.LastIndexOf('.');
		if (dot < 0)
		{
			GameObject tapped = GameObject.Find(handler);
			if (tapped == null) return "no active " + handler;
			EngineHost.Frame(() => tapped.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver));
			return "";
		}
		Type type = typeof(GlobalVariables).Assembly.GetType(handler.Substring(0, dot)) ?? typeof(Object).Assembly.GetType(handler.Substring(0, dot));
		if (type == null) return "no type " + handler.Substring(0, dot);
		if (!typeof(Component).IsAssignableFrom(type)) return "no active " + type.Name;
		Component[] found = InOrder(Object.FindObjectsOfType(type).Cast<Component>()).ToArray();
		if (found.Length < index) return "no active " + type.Name + " #" + index;
		MonoBehaviour target = (MonoBehaviour)found[index - 1];
		MethodInfo method = type.GetMethod(handler.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		PropertyInfo property = type.GetProperty(handler.Substring(dot + 1));
		if (method == null && property == null) return "no handler " + handler;
		string output = "";
		EngineHost.Frame(() =>
		{
			if (method == null)
			{
				property.SetValue(target, Convert.ChangeType(argument, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
				return;
			}
			object result;
			try { result = method.Invoke(target, method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray()); }
			catch (TargetInvocationException e) { EngineHost.Errors.Add(e.InnerException); output = "Error: " + handler + ": " + e.InnerException; return; }
			if (result is IEnumerator routine) target.StartCoroutine(routine);
		});
		return output;
	}

	/// <summary>The printed screen: scene, state, and the text of every active label, toggle and slider.</summary>
	public static string Screen()
	{
		List<string> lines = new List<string>
		{
			"scene: " + EngineHost.LoadedLevelName + "  state: " + GlobalVariables.m_CurrentGameState
		};
		if (GlobalVariables.m_AllData != null)
		{
			Inventory inventory = GlobalVariables.m_AllData.m_PlayerData.m_Inventory;
			lines.Add("coins: " + inventory.m_Coins + "  gems: " + inventory.m_Gems + "  level: " + GlobalVariables.m_AllData.m_PlayerData.m_Level);
		}
		if (HZAdState.s_OnScreen.Count > 0) lines.Add("ad: " + string.Join(" ", HZAdState.s_OnScreen));
		// In the menu, the rider the scene shows: horse armour, armour, the weapon in its hand and the ones it carries.
		ItemSelection items = GlobalVariables.m_ItemSelection;
		if (EngineHost.LoadedLevelName == GlobalVariables.m_MainMenuSceneName && items != null && items.m_CreatedHorse != null && items.m_CreatedArmor != null)
		{
			Transform hand = items.m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RightHandNode;
			Func<Transform, string> prefab = t => t.name.Replace("(Clone)", "");
			Transform[] weapons = new[] { items.m_CreatedSword, items.m_CreatedAxe, items.m_CreatedBow }.Where(w => w != null).ToArray();
			lines.Add("rider: " + prefab(items.m_CreatedHorse) + " " + prefab(items.m_CreatedArmor) + "  in hand: " + string.Join(" ", weapons.Where(w => w.parent == hand).Select(prefab))
				+ "  carried: " + string.Join(" ", weapons.Where(w => w.parent != hand).Select(prefab)));
		}
		// In a run, what the rider shows: its action and weapon, the health and mana bars, where it rides and whether it is in the air.
		Runner runner = GlobalVariables.m_Runner;
		PlayerController rider = GlobalVariables.m_PlayerController;
		if (EngineHost.LoadedLevelName == GlobalVariables.m_GameSceneName && runner != null && rider != null && rider.m_PreviousWP != null)
			lines.Add("rider: " + runner.m_RunnerState + " " + GlobalVariables.m_CurrentWeaponData.m_WeaponType + "  health: " + runner.Health + "  mana: " + (int)runner.Mana
				+ (runner.m_CurrentSpell != null && runner.m_CurrentSpell.enabled ? "  spell: " + runner.m_CurrentSpell.name : "")
				+ "  at: " + rider.m_PreviousWP.parent.name + "/" + rider.m_PreviousWP.name + "  across: " + rider.m_PositionOnRoadWith.ToString("0.00")
				+ (rider.m_IsPlayerGrounded ? "" : "  in the air"));
		// The road laid out ahead of the rider, tile by tile, from the one it rides on.
		if (EngineHost.LoadedLevelName == GlobalVariables.m_GameSceneName && rider != null)
			lines.Add("road ahead: " + string.Join(" ", Object.FindObjectsOfType<Tile>().Select(t => new { t.m_TileType, end = Vector3.Dot(t.m_LastWayPoints[0].transform.position - rider.transform.position, rider.transform.forward) })
				.Where(t => t.end > 0f).OrderBy(t => t.end).Select(t => t.m_TileType)));
		// The enemies the rider can see ahead or beside it: kind, side and how far.
		if (runner != null)
			foreach (EnemyBase enemy in Object.FindObjectsOfType<EnemyBase>().Where(e => e.m_IsEnemyAlive))
			{
				Vector3 at = runner.transform.InverseTransformPoint(enemy.transform.position);
				if (at.z > -5f && at.z < 60f) lines.Add("  enemy: " + enemy.m_EnemySubType + (at.x < 0f ? " left " : " right ") + at.magnitude.ToString("0"));
			}
		// What is heard: the music playing with its volume, the sound effects started since the last screen with their volumes, and
		// those paused.
		if (MusicManager.instance != null)
			foreach (AudioSource music in MusicManager.instance.GetComponentsInChildren<AudioSource>().Where(m => m.isPlaying))
				lines.Add("music: " + music.name + " " + music.volume.ToString("0.00"));
		Func<AudioSource, bool> effect = a => (object)a != null && (MusicManager.instance == null || !a.transform.IsChildOf(MusicManager.instance.transform));
		string[] sounds = AudioSource.s_Started.Where(effect).GroupBy(a => a.name).Select(g => g.Key + " " + g.Last().volume.ToString("0.00")).ToArray();
		AudioSource.s_Started.Clear();
		if (sounds.Length > 0) lines.Add("sounds: " + string.Join(" ", sounds));
		string[] paused = InOrder(Object.FindObjectsOfType<AudioSource>().Where(a => a.m_Paused && effect(a))).Select(a => a.name).Distinct().ToArray();
		if (paused.Length > 0) lines.Add("paused: " + string.Join(" ", paused));
		// The buttons that may be tapped, by name, and the on-screen texts (the countdown after a pause).
		string[] buttons = InOrder(Object.FindObjectsOfType<UIButton>()).Where(b => b.enabled).Select(b => b.name).ToArray();
		if (buttons.Length > 0) lines.Add("buttons: " + string.Join(" ", buttons));
		foreach (GUIText text in Object.FindObjectsOfType<GUIText>()) if (text.enabled && text.text.Length > 0) lines.Add("  text: " + text.text);
		foreach (UILabel label in InOrder(Object.FindObjectsOfType<UILabel>()))
			if (label.enabled && !string.IsNullOrEmpty(label.text))
				lines.Add("  " + Path(label.transform) + ": " + label.text.Replace("\n", " / "));
		foreach (UIToggle toggle in InOrder(Object.FindObjectsOfType<UIToggle>())) lines.Add("  " + Path(toggle.transform) + ": " + (toggle.value ? "[x]" : "[ ]"));
		foreach (UISlider slider in InOrder(Object.FindObjectsOfType<UISlider>())) lines.Add("  " + Path(slider.transform) + ": " + slider.value.ToString("0.00"));
		return string.Join(Environment.NewLine, lines);
	}

	/// <summary>Objects in the order the player sees them: object tree by object tree, then down each tree (a grid's cells in turn).</summary>
	static IEnumerable<T> InOrder<T>(IEnumerable<T> objects) where T : Component
	{
		List<Transform> roots = objects.Select(o => o.transform.root).Distinct().ToList();
		return objects.OrderBy(o => roots.IndexOf(o.transform.root)).ThenBy(o => Order(o.transform), StringComparer.Ordinal);
	}

	static string Order(Transform t)
	{
		return t.parent == null ? "" : Order(t.parent) + "/" + Enumerable.Range(0, t.parent.childCount).First(i => t.parent.GetChild(i) == t).ToString("D4");
	}

	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
