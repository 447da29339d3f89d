// The scenes, built in code as the Unity player loads them from the build: each builder creates the GameObjects and the
// project's components the scene holds and sets the inspector fields the jobs read. Art is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(GlobalVariables.m_MainMenuSceneName, MainMenu);
		EngineHost.RegisterScene(GlobalVariables.m_TransitionSceneName, Transition);
		EngineHost.RegisterScene(GlobalVariables.m_MissionSceneName, Missions);
		EngineHost.RegisterScene(GlobalVariables.m_FpsCheckSceneName, FpsCheck);
		EngineHost.RegisterScene(GlobalVariables.m_GameSceneName, Game);
	}

	/// <summary>A GameObject under a parent, with components.</summary>
	static GameObject Node(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>A GameObject under a parent with one component, which is returned.</summary>
	static T Add<T>(string name, Transform parent) where T : Component { return Node(name, parent, typeof(T)).GetComponent<T>(); }

	/// <summary>A prefab: built like scene objects but kept as an asset that only Instantiate brings to life.</summary>
	static GameObject Prefab(string name, params Type[] components) { return EngineHost.MakePrefab(Node(name, null, components)); }

	/// <summary>
	/// Fills each inspector field of the component that the builder left empty: a widget, sound or other engine component
	/// field gets a placeholder child of its own holding that component, a GameObject field an empty child. References to
	/// the project's own components stay as the builder set them. An array or string left null is empty, as Unity's
	/// serialization leaves it.
	/// </summary>
	static T Wire<T>(T component) where T : Component
	{
		for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (s_RuntimeFields.Contains(type.Name + "." + field.Name)) continue;
				object value = field.GetValue(component);
				if (value != null && (!(value is Object) || (Object)value != null)) continue;
				if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				else if (field.FieldType == typeof(string)) field.SetValue(component, "");
				else if (field.FieldType == typeof(SoundFx)) field.SetValue(component, Node(field.Name, component.transform, typeof(AudioSource), typeof(SoundFx)).GetComponent<SoundFx>());
				else if (field.FieldType == typeof(GameObject)) field.SetValue(component, Node(field.Name, component.transform));
				else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.FieldType != typeof(Transform)
					&& field.FieldType.Assembly == typeof(Object).Assembly)
					field.SetValue(component, Node(field.Name, component.transform, field.FieldType).GetComponent(field.FieldType));
				else if (field.FieldType == typeof(Transform)) field.SetValue(component, Node(field.Name, component.transform).transform);
			}
		return component;
	}

	/// <summary>Wires every project component under a root (see Wire), each sound with its source.</summary>
	static void WireAll(GameObject root)
	{
		foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true).ToArray())
			if (mb.GetType().Assembly == typeof(GlobalVariables).Assembly) Wire(mb);
		Sounds(root);
	}

	// The states in which the scene being built lets its sounds play (SoundFx.m_AllowedStates, set in a scene's inspector): a
	// menu scene's own state; in a run the riding states (a pause pauses the world's sounds, the game-over menu stops them),
	// and for the windows under the UI root also those in which they show. Each scene's builder sets them first. The rider's
	// items are assets that the menu shows and a run uses, so their sounds play in both.
	static readonly GlobalVariables.GameStates[] s_RidingStates = { GlobalVariables.GameStates.StartAnimation, GlobalVariables.GameStates.Continue,
		GlobalVariables.GameStates.Tutorial, GlobalVariables.GameStates.PlayerDeath, GlobalVariables.GameStates.GameOver,
		GlobalVariables.GameStates.MissionComplete, GlobalVariables.GameStates.MissionFail };
	static readonly GlobalVariables.GameStates[] s_RiderItemSoundStates = s_RidingStates.Append(GlobalVariables.GameStates.MainMenu).ToArray();
	static GlobalVariables.GameStates[] s_SoundStates = new GlobalVariables.GameStates[0], s_WindowSoundStates = s_SoundStates;

	/// <summary>Gives each sound under the root what a scene's SoundFx has: an AudioSource, a (serialized, so never null)
	/// source list and the states it plays in (those given, or the scene's); and each source its clip.</summary>
	static void Sounds(GameObject root, GlobalVariables.GameStates[] states = null)
	{
		foreach (SoundFx fx in root.GetComponentsInChildren<SoundFx>(true))
		{
			if (fx.GetComponent<AudioSource>() == null) fx.gameObject.AddComponent<AudioSource>();
			if (fx.m_AudioSources == null) fx.m_AudioSources = new AudioSource[0];
			if (fx.m_AllowedStates == null || fx.m_AllowedStates.Length == 0) fx.m_AllowedStates = states ?? (fx.transform.root.name == "UI Root" ? s_WindowSoundStates : s_SoundStates);
		}
		// Sounds are art: each source gets a blank placeholder clip of a second.
		foreach (AudioSource source in root.GetComponentsInChildren<AudioSource>(true))
			if (source.clip == null) source.clip = AudioClip.Create(source.name, 44100, 1, 44100, false);
	}

	// Transform and GameObject fields the code itself assigns (a scene leaves them empty, and the code tests some for null).
	static readonly HashSet<string> s_RuntimeFields = new HashSet<string>(("TileManager.m_CurrentTile TileManager.m_PreviousTile Tile.m_PreviousTileTransform WayPoint.m_PreviousWayPoint "
		+ "SpawnManager.m_SpawnPoint Runner.m_ArrowTransform EnemyBase.MY_TRANSFORM EnemyBase.m_PlayerTransform EnemyBase.m_AimPoint EnemyBase.m_CurrentTileTransform "
		+ "EnemyBase.m_PreviousTileTransform EnemyBase.m_PreviousWpTransform EnemyBase.m_NextWPTransform MoveBase.MY_TRANSFORM AttackPreparationBase.MY_TRANSFORM "
		+ "AttackBase.MY_TRANSFORM FleeBase.MY_TRANSFORM PlayerPassedBase.MY_TRANSFORM DeathBase.MY_TRANSFORM DeathBase.m_RagdollTransform DamageTakenBase.MY_TRANSFORM "
		+ "Trap.MY_TRANSFORM FireBall.m_TargetWPTransform FixedTimeArrow.m_TrailTransform FixedTimeArrow.m_PlayerTransform BloodEmitter.m_VirtualParent "
		+ "HeadBloodEmitter.m_VirtualParent Arrow.m_TargetEnemyTransform Arrow.m_TargetSymbolTransform Arrow.m_PlayerTransform Arrow.m_TrailTransform").Split(' '));
}
