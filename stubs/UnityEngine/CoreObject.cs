// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// only what src/ calls, with the lifecycle, messages, coroutines, Instantiate and Destroy done for real; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<GameObject> s_AllGameObjects = new List<GameObject>();
		static int s_NextId = 1;
		int m_InstanceId = s_NextId++;
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public int GetInstanceID() { return m_InstanceId; }
		internal Object ShallowCopy() { Object copy = (Object)MemberwiseClone(); copy.m_InstanceId = s_NextId++; return copy; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override int GetHashCode() { return m_InstanceId; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && m_Destroyed); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (t <= 0f) EngineHost.s_PendingDestroy.Add(obj);
			else EngineHost.s_TimedDestroy.Add(new KeyValuePair<double, Object>(Time.s_Time + t, obj));
		}
		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A GameObject that has a parent makes its whole root hierarchy survive loads here,
			// where Unity only warns that DontDestroyOnLoad works for root GameObjects and keeps
			// nothing.
			if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			Array result;
			List<Object> found = new List<Object>();
			foreach (GameObject go in s_AllGameObjects.ToArray())
			{
				if (go.m_Destroyed || go.IsAsset || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Clone(original, true, position, rotation);
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroyOnLoad;
		internal bool m_IsAsset;
		internal bool m_Awoken;
		public int layer;
		/// <summary>
		/// Any string is taken as a tag in this stub, so an undefined tag set here or passed to
		/// FindGameObjectsWithTag just matches nothing, where Unity throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {}
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			s_AllGameObjects.Add(this);
			m_Components.Add(new Transform { m_GameObject = this });
			EngineHost.Created(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy { get { Transform p = transform.parent; return m_ActiveSelf && (p == null || p.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		internal bool IsAsset { get { return transform.root.gameObject.m_IsAsset; } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			if (wasActive != activeInHierarchy) EngineHost.ActivationChanged(this, activeInHierarchy);
		}

		public Component AddComponent(Type type)
		{
			// Only the first type named by each RequireComponent is added here, while Unity's
			// attribute can name up to three types and adds them all.
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			EngineHost.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return m_Components.FirstOrDefault(c => !c.m_Destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return m_Components.FirstOrDefault(c => !c.m_Destroyed && c.GetType().Name == type); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return m_Components.Where(c => !c.m_Destroyed && c is T).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}
		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.CollectInChildren(list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !c.m_Destroyed) received |= mb.ReceiveMessage(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, options);
		}
		public bool CompareTag(string value) { return tag == value; }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in s_AllGameObjects.Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy && !g.m_IsAsset && !g.m_Destroyed))
				{
					Transform t = root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return s_AllGameObjects.FirstOrDefault(g => g.name == name && !g.m_Destroyed && !g.IsAsset && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return s_AllGameObjects.Where(g => g.tag == tag && !g.m_Destroyed && !g.IsAsset && g.activeInHierarchy).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		/// <summary>Called by the frame loop once a frame, after Update, for components that advance with time (animation, audio, particles).</summary>
		internal virtual void EngineTick(float deltaTime) {}
		/// <summary>Called on each copy after Instantiate has copied the fields.</summary>
		internal virtual void OnInstantiated() {}

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.BroadcastMessage(methodName, value, options); }
		public bool CompareTag(string value) { return m_GameObject.CompareTag(value); }

		public Animation animation { get { return m_GameObject.animation; } }
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public Camera camera { get { return m_GameObject.camera; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Light light { get { return m_GameObject.light; } }
		public ParticleSystem particleSystem { get { return m_GameObject.particleSystem; } }
		public GUIText guiText { get { return m_GameObject.guiText; } }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				EngineHost.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_OnEnableCalled;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal readonly List<Invocation> m_Invokes = new List<Invocation>();

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static MethodInfo[] FindMethods(Type type, string name)
		{
			if (!s_Methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(Flags | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				s_Methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls a message method by name with or without its argument; an IEnumerator result runs as a coroutine.</summary>
		internal bool ReceiveMessage(string methodName, object value)
		{
			MethodInfo[] methods = FindMethods(GetType(), methodName);
			MethodInfo method = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			object result;
			try { result = method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { EngineHost.Report(e.InnerException, this, methodName); return true; }
			if (result is IEnumerator routine) StartCoroutine(routine);
			return true;
		}

		internal void CallIfDefined(string methodName)
		{
			MethodInfo method = FindMethods(GetType(), methodName).FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return;
			object result;
			try { result = method.Invoke(this, null); }
			catch (TargetInvocationException e) { EngineHost.Report(e.InnerException, this, methodName); return; }
			if (result is IEnumerator routine) StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo[] methods = FindMethods(GetType(), methodName);
			// With no method of that name, First throws InvalidOperationException here, where
			// Unity logs that the coroutine couldn't be started.
			MethodInfo method = methods.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? methods.First();
			if (method.ReturnType != typeof(IEnumerator)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started: it is not a coroutine."); return null; }
			IEnumerator routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
			return StartCoroutine(routine, methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(this, routine, methodName);
			// A coroutine started on an inactive object comes back already finished and without
			// any message here, while Unity logs an error that it couldn't be started because the
			// object is inactive.
			if (!gameObject.activeInHierarchy) { c.m_Done = true; return c; }
			m_Coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in m_Coroutines.Where(c => c.m_MethodName == methodName).ToArray()) c.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in m_Coroutines.Where(c => c.m_Root == routine).ToArray()) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) c.Stop(); }

		public void Invoke(string methodName, float time) { m_Invokes.Add(new Invocation { m_MethodName = methodName, m_Time = Time.s_Time + time, m_Repeat = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { m_Invokes.Add(new Invocation { m_MethodName = methodName, m_Time = Time.s_Time + time, m_Repeat = repeatRate }); }
		public void CancelInvoke() { m_Invokes.Clear(); }
		public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.m_MethodName == methodName); }
		public bool IsInvoking(string methodName) { return m_Invokes.Any(i => i.m_MethodName == methodName); }
		public static void print(object message) { Debug.Log(message); }

		internal void RunInvokes()
		{
			foreach (Invocation inv in m_Invokes.ToArray())
			{
				if (inv.m_Time > Time.s_Time || !m_Invokes.Contains(inv)) continue;
				if (inv.m_Repeat < 0f) m_Invokes.Remove(inv); else inv.m_Time += Math.Max(inv.m_Repeat, 0.0001f);
				CallIfDefined(inv.m_MethodName);
			}
		}
	}

	internal class Invocation
	{
		public string m_MethodName;
		public double m_Time;
		public float m_Repeat;
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {}
	public sealed class WaitForFixedUpdate : YieldInstruction {}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		public bool isDone { get { return m_IsDone; } }
		/// <summary>
		/// Progress jumps from 0 straight to 1 here, where Unity reports values in between and
		/// holds at 0.9 while allowSceneActivation is false.
		/// </summary>
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public bool allowSceneActivation = true;
	}

	/// <summary>A running coroutine: a stack of IEnumerators, resumed by the frame loop after Update.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Root;
		internal readonly string m_MethodName;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal int m_LastStepFrame = Time.frameCount;
		double m_WaitUntil = double.MinValue;
		object m_WaitingFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner; m_Root = routine; m_MethodName = methodName;
			m_Stack.Push(routine);
		}

		internal void Stop() { m_Done = true; m_Owner.m_Coroutines.Remove(this); }

		internal bool Ready
		{
			get
			{
				if (m_WaitingFor is Coroutine c) return c.m_Done;
				if (m_WaitingFor is AsyncOperation op) return op.isDone;
				return Time.s_Time >= m_WaitUntil;
			}
		}

		internal void Step()
		{
			while (!m_Done && m_Stack.Count > 0)
			{
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { EngineHost.Report(e, m_Owner, m_MethodName ?? "coroutine"); Stop(); return; }
				if (m_Done) return;
				if (!moved) { m_Stack.Pop(); continue; }
				object current = top.Current;
				m_WaitingFor = null;
				m_WaitUntil = double.MinValue;
				if (current is IEnumerator nested) { m_Stack.Push(nested); continue; }
				if (current is WaitForSeconds wait) m_WaitUntil = Time.s_Time + wait.m_Seconds;
				else if (current is Coroutine || current is AsyncOperation) m_WaitingFor = current;
				return;
			}
			if (!m_Done) Stop();
		}
	}
}
