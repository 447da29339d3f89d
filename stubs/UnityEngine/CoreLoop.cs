// Stand-in for the Unity player's frame loop and scene loading (UnityEngine): Awake/OnEnable/Start/FixedUpdate/Update/
// LateUpdate/OnDisable/OnDestroy, coroutines, Invoke, Destroy at the end of the frame, scenes built by the builders that
// the host registers, and Time. EngineHost is the host's handle on it; it is not part of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		// The clocks are kept in double, as the engine does, so that a small step still counts late in a long session.
		internal static double s_Time, s_RealTime;
		public static float time { get { return (float)s_Time; } }
		public static float realtimeSinceStartup { get { return (float)s_RealTime; } }
		public static float timeSinceLevelLoad { get { return (float)(s_Time - EngineHost.s_LevelLoadTime); } }
		public static int frameCount { get; internal set; }
	}

	public static class EngineHost
	{
		static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
		internal static readonly List<Object> s_PendingDestroy = new List<Object>();
		internal static readonly List<KeyValuePair<double, Object>> s_TimedDestroy = new List<KeyValuePair<double, Object>>();
		static List<GameObject> s_Building;
		static string s_PendingLevel;
		static AsyncOperation s_PendingOperation;
		static bool s_InFrame;
		static float s_FixedAccumulator;
		internal static double s_LevelLoadTime;

		/// <summary>Seconds of real time that one frame stands for (the host runs frames as fast as it can).</summary>
		public static float FrameSeconds = 1f / 30f;
		public static string LoadedLevelName { get; private set; }
		/// <summary>Errors thrown by the game's scripts; Unity logs them and goes on, and so does the loop.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		public static void RegisterScene(string name, Action builder) { s_SceneBuilders[name] = builder; }

		/// <summary>Creates objects with their Awake/OnEnable deferred until the build ends, as a scene or a prefab loads.</summary>
		public static void Build(Action build)
		{
			bool outer = s_Building == null;
			if (outer) s_Building = new List<GameObject>();
			try { build(); }
			finally
			{
				if (outer)
				{
					List<GameObject> built = s_Building;
					s_Building = null;
					foreach (GameObject go in built) if (!go.m_Destroyed && !go.IsAsset && go.activeInHierarchy) Awaken(go);
				}
			}
		}

		/// <summary>Marks a built object tree as an asset (a prefab): never awoken, updated or found; Instantiate makes live copies.</summary>
		public static GameObject MakePrefab(GameObject go) { go.m_IsAsset = true; return go; }

		/// <summary>Ends every object, forgets the scenes and starts time again; for a fresh start in one process.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Object.s_AllGameObjects.ToArray()) go.m_Destroyed = true;
			Object.s_AllGameObjects.Clear();
			s_PendingDestroy.Clear(); s_TimedDestroy.Clear(); Errors.Clear();
			s_PendingLevel = null; s_Building = null; s_FixedAccumulator = 0f; s_LevelLoadTime = 0f;
			Time.s_Time = Time.s_RealTime = 0d; Time.timeScale = 1f; Time.frameCount = 0;
			Input.ResetInput();
			AudioSource.s_Started.Clear();
		}

		internal static void Report(Exception e, Object context, string method)
		{
			Errors.Add(e);
			Debug.LogError(method + " on " + (context == null ? "?" : context.name) + ": " + e);
		}

		internal static void Created(GameObject go) { if (s_Building != null) s_Building.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (s_Building != null || c.gameObject.IsAsset || !c.gameObject.activeInHierarchy) return;
			if (c is MonoBehaviour mb) AwakenBehaviour(mb);
		}

		static void Awaken(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && !c.m_Destroyed && go.activeInHierarchy) AwakenBehaviour(mb);
		}

		static void AwakenBehaviour(MonoBehaviour mb)
		{
			if (!mb.m_Awoken) { mb.m_Awoken = true; mb.CallIfDefined("Awake"); }
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) { mb.m_OnEnableCalled = true; mb.CallIfDefined("OnEnable"); }
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || b.gameObject.IsAsset || !b.gameObject.activeInHierarchy || !mb.m_Awoken) return;
			if (b.m_Enabled && !mb.m_OnEnableCalled) { mb.m_OnEnableCalled = true; mb.CallIfDefined("OnEnable"); }
			else if (!b.m_Enabled && mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; mb.CallIfDefined("OnDisable"); }
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.IsAsset) return;
			if (s_Building != null && active) return;
			foreach (GameObject g in Tree(go))
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
					if (active) AwakenBehaviour(mb);
					else
					{
						if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; mb.CallIfDefined("OnDisable"); }
						foreach (Coroutine co in mb.m_Coroutines.ToArray()) co.Stop();
					}
				}
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf)
					foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) DestroyNow(c);
				go.m_Destroyed = true;
				if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
				Object.s_AllGameObjects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; mb.CallIfDefined("OnDisable"); }
					if (mb.m_Awoken) mb.CallIfDefined("OnDestroy");
					mb.m_Coroutines.Clear(); mb.m_Invokes.Clear();
				}
				c.m_Destroyed = true;
				if (!(c is Transform)) c.gameObject.m_Components.Remove(c);
			}
			else obj.m_Destroyed = true;
		}

		internal static void LoadLevel(string name, AsyncOperation operation)
		{
			s_PendingLevel = name;
			s_PendingOperation = operation;
			if (!s_InFrame) PerformLoad();
		}

		static void PerformLoad()
		{
			string name = s_PendingLevel;
			AsyncOperation operation = s_PendingOperation;
			s_PendingLevel = null; s_PendingOperation = null;
			if (!s_SceneBuilders.TryGetValue(name, out Action builder)) throw new ArgumentException("No scene named " + name);
			foreach (GameObject go in Object.s_AllGameObjects.Where(g => g.transform.parent == null && !g.m_DontDestroyOnLoad && !g.m_IsAsset).ToArray()) DestroyNow(go);
			s_LevelLoadTime = Time.s_Time;
			LoadedLevelName = name;
			Build(builder);
			if (operation != null) operation.m_IsDone = true;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Object.s_AllGameObjects.ToArray())
				if (!go.m_Destroyed && !go.IsAsset && go.activeInHierarchy)
					foreach (Component c in go.m_Components) if (c is MonoBehaviour mb && mb.m_Enabled && !mb.m_Destroyed) list.Add(mb);
			return list;
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.m_Started && mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) mb.CallIfDefined(method);
		}

		/// <summary>Runs one frame as the Unity player does; the input, if any, is handled first among the frame's updates, as
		/// NGUI's UICamera does with a tap in its Update (at this frame's time).</summary>
		public static void Frame(Action input = null)
		{
			s_InFrame = true;
			try
			{
				Time.frameCount++;
				Time.unscaledDeltaTime = FrameSeconds;
				Time.deltaTime = FrameSeconds * Time.timeScale;
				Time.s_RealTime += FrameSeconds;
				// A behaviour created by another's Start gets its own Start in the same frame, before the updates.
				for (bool started = true; started; )
				{
					started = false;
					foreach (MonoBehaviour mb in LiveBehaviours())
						if (!mb.m_Started && mb.m_Awoken && mb.m_Enabled && !mb.m_Destroyed) { started = mb.m_Started = true; mb.CallIfDefined("Start"); }
				}
				s_FixedAccumulator += Time.deltaTime;
				double frameEnd = Time.s_Time + Time.deltaTime;
				while (s_FixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
				{
					s_FixedAccumulator -= Time.fixedDeltaTime;
					Time.s_Time = Math.Min(Time.s_Time + Time.fixedDeltaTime, frameEnd);
					Time.deltaTime = Time.fixedDeltaTime;
					Call("FixedUpdate");
					Physics.ProcessTriggers();
				}
				Time.s_Time = frameEnd;
				Time.deltaTime = FrameSeconds * Time.timeScale;
				if (input != null) input();
				Call("Update");
				foreach (MonoBehaviour mb in LiveBehaviours().Concat(DisabledWithWork()).Distinct().ToList())
				{
					mb.RunInvokes();
					foreach (Coroutine co in mb.m_Coroutines.ToArray())
						if (!co.m_Done && co.m_LastStepFrame != Time.frameCount && co.Ready) { co.m_LastStepFrame = Time.frameCount; co.Step(); }
				}
				foreach (GameObject go in Object.s_AllGameObjects.ToArray())
				{
					if (go.m_Destroyed || go.IsAsset || !go.activeInHierarchy) continue;
					foreach (Component c in go.m_Components.ToArray())
						if (!c.m_Destroyed && (!(c is Behaviour b) || b.m_Enabled))
						{
							try { c.EngineTick(Time.deltaTime); }
							catch (Exception e) { Report(e, c, "EngineTick"); }
						}
				}
				Call("LateUpdate");
				foreach (KeyValuePair<double, Object> timed in s_TimedDestroy.Where(p => p.Key <= Time.s_Time).ToArray())
				{
					s_TimedDestroy.Remove(timed);
					s_PendingDestroy.Add(timed.Value);
				}
				while (s_PendingDestroy.Count > 0)
				{
					Object[] pending = s_PendingDestroy.ToArray();
					s_PendingDestroy.Clear();
					foreach (Object o in pending) DestroyNow(o);
				}
				Input.EndFrame();
			}
			finally { s_InFrame = false; }
			if (s_PendingLevel != null) PerformLoad();
		}

		static IEnumerable<MonoBehaviour> DisabledWithWork()
		{
			foreach (GameObject go in Object.s_AllGameObjects.ToArray())
				if (!go.m_Destroyed && !go.IsAsset && go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
						if (c is MonoBehaviour mb && !mb.m_Enabled && (mb.m_Coroutines.Count > 0 || mb.m_Invokes.Count > 0)) yield return mb;
		}

		public static void RunFrames(int count) { for (int i = 0; i < count; i++) Frame(); }
	}
}
