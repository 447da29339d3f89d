// Stand-in for the Unity engine's application services (UnityEngine): Application, PlayerPrefs, Input, Screen, Resources,
// Debug, SystemInfo and the attributes and enums src/ uses; only what src/ calls. Data lives in real files in the folder
// named by the GAME_DATA_PATH environment variable (default: GameData in the working directory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }
	public enum SystemLanguage { Chinese, English, French, German, Italian, Polish, Russian, Spanish, Turkish, ChineseSimplified, ChineseTraditional, Unknown }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum KeyCode { None, D, F, R, S, T }

	public static class Application
	{
		/// <summary>The game runs as the Android player does, so the Android-only paths (billing, social) run through their stand-ins.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;

		public static string persistentDataPath
		{
			get
			{
				string path = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? "GameData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { EngineHost.LoadLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			EngineHost.LoadLevel(name, operation);
			return operation;
		}

		/// <summary>Writes a blank picture: there is no renderer to take the screen from.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_Values;
		static string s_File;

		static Dictionary<string, int> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (s_Values == null || s_File != file)
				{
					s_File = file;
					s_Values = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) s_Values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return s_Values;
			}
		}

		static void Write() { File.WriteAllLines(s_File, s_Values.Select(p => p.Key + "=" + p.Value)); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; Write(); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
		public static void DeleteAll() { Values.Clear(); Write(); }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public class Gyroscope
	{
		public bool enabled;
	}

	/// <summary>The player's touches, keys and tilt, as the host sets them from the typed input; keys and touches last one frame.</summary>
	public static class Input
	{
		static Touch[] s_Touches = new Touch[0];
		static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		public static readonly Gyroscope gyro = new Gyroscope();
		public static Vector3 acceleration = new Vector3(0f, 0f, -1f);
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }

		/// <summary>Host side: the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { s_Touches = touches; }
		/// <summary>Host side: a key pressed in the next frame.</summary>
		public static void PressKey(KeyCode key) { s_KeysDown.Add(key); }

		internal static void EndFrame()
		{
			s_KeysDown.Clear();
			if (s_Touches.Any(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)) s_Touches = new Touch[0];
		}
		internal static void ResetInput() { s_Touches = new Touch[0]; s_KeysDown.Clear(); acceleration = new Vector3(0f, 0f, -1f); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Assets under Resources/ shipped beside the program; art that is not here is a blank placeholder.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (type == typeof(TextAsset))
			{
				string found = new[] { ".txt", ".bytes", "" }.Select(e => file + e).FirstOrDefault(File.Exists);
				return found == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(found) };
			}
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = Path.GetFileName(path);
			return placeholder;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_IsDone = true }; }
	}

	public static class Debug
	{
		/// <summary>Log lines go to standard error, as the player's log does, so the printed screen stays clean.</summary>
		public static bool Quiet = Environment.GetEnvironmentVariable("GAME_LOG") == null;
		public static void Log(object message) { if (!Quiet) Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { if (!Quiet) Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
		/// <summary>The host plays a release build, as a shipped game is.</summary>
		public static bool isDebugBuild { get { return false; } }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) {}
	}

	public static class SystemInfo
	{
		/// <summary>A stable identifier of this machine, as a device's is.</summary>
		public static readonly string deviceUniqueIdentifier =
			BitConverter.ToString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "").ToLowerInvariant();
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) {} }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) {} }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public readonly Type m_Type0; public RequireComponent(Type type) { m_Type0 = type; } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
}
