/*
 * Runs the loading-screen step between scenes. It marks the Transition state, unloads unused
 * assets, forces a garbage collection, waits 3 seconds, then loads the next scene asynchronously.
 * The scene is chosen from the current and next scene types, and the current type is recorded as
 * the previous one.
 */
using System;
using UnityEngine;
using System.Collections;

public class TransitionScene : MonoBehaviour 
{
	private float _WaitingTime = 3.0f;
	
	private void Start()
	{
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Transition;
		Resources.UnloadUnusedAssets();
		GC.Collect();
		// Started by its name string, so the coroutine method's name must match exactly.
		StartCoroutine("StartTransition");
	}
	
	private IEnumerator StartTransition()
	{
		yield return new WaitForSeconds(_WaitingTime);
		
		if (GlobalVariables.m_SceneType == GlobalVariables.SceneTypes.MainMenu)
		{
			GlobalVariables.m_PrevSceneType = GlobalVariables.SceneTypes.MainMenu;
			
			if (GlobalVariables.m_NextSceneType == GlobalVariables.SceneTypes.Game)
			{
				Application.LoadLevelAsync(GlobalVariables.m_GameSceneName);
			}
			else if (GlobalVariables.m_NextSceneType == GlobalVariables.SceneTypes.Missions)
			{
				Application.LoadLevelAsync(GlobalVariables.m_MissionSceneName);
			}
		}
		else if (GlobalVariables.m_SceneType == GlobalVariables.SceneTypes.Game)
		{
			GlobalVariables.m_PrevSceneType = GlobalVariables.SceneTypes.Game;
			
			if (GlobalVariables.m_NextSceneType == GlobalVariables.SceneTypes.MainMenu)
			{
				Application.LoadLevelAsync(GlobalVariables.m_MainMenuSceneName);
			}
			else if (GlobalVariables.m_NextSceneType == GlobalVariables.SceneTypes.Missions)
			{
				// Going from the game to missions loads the main menu scene with this flag set,
				// not the mission scene. Any pair of scene types not listed here loads nothing.
				MissionManager.m_FromGameToMision = true;
				
				Application.LoadLevelAsync(GlobalVariables.m_MainMenuSceneName);
			}
		}
		else if (GlobalVariables.m_SceneType == GlobalVariables.SceneTypes.Missions)
		{
			GlobalVariables.m_PrevSceneType = GlobalVariables.SceneTypes.Missions;
			
			if (GlobalVariables.m_NextSceneType == GlobalVariables.SceneTypes.MainMenu)
			{
				Application.LoadLevelAsync(GlobalVariables.m_MainMenuSceneName);
			}
			else if (GlobalVariables.m_NextSceneType == GlobalVariables.SceneTypes.Game)
			{
				Application.LoadLevelAsync(GlobalVariables.m_GameSceneName);
			}
		}
	}
}
