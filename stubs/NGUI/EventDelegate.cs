// Stand-in for NGUI's EventDelegate: a call set in the inspector (a target script and the name of its method, or a
// callback) that NGUI's buttons, toggles, sliders and tweens run. Only what the scripts and the host's wiring need.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback mCallback;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }
	public EventDelegate(Callback call) { mCallback = call; }

	/// <summary>Calls the method on the target directly (whether or not the target is enabled), as NGUI does.</summary>
	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo method = null;
		for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
			method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
		if (method == null) { Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()"); return false; }
		try { method.Invoke(target, null); }
		catch (TargetInvocationException e) { EngineHost.Report(e.InnerException, target, methodName); }
		return true;
	}

	/// <summary>Runs every delegate of the list in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) if (del != null) del.Execute();
	}
}
