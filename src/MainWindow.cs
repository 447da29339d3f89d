/*
 * Drives the main menu screen. Start sets up statistics and fills the menu UI pools once. Each
 * button handler swaps the main panel for a sub-screen and records the new MenuStates value on
 * MainMenuManager, and OpenMissionMode fades out and loads the transition scene after one second.
 * Each time the object is enabled, it restarts the menu music, may roll a new timed random boost
 * event, processes achievements, and returns the menu to its main state with the camera off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainWindow : MonoBehaviour
{
	
	#region public members
	public GameObject m_ScreenFade;
	public GameObject m_MainCamera;
	public GameObject m_MainUIGO;
	
	public GameObject m_MarketUIGO;
	public MarketUI m_MarketUI;
	
	public GameObject m_CharacterUIGO;
	public CharacterUI m_CharacterUI;
	
	public GameObject m_InAppUIGO;
	public GameObject m_SettingsUIGO;
	public GameObject m_CreditsUIGO;
	
	public GameObject m_StartGameUIGO;
	
	public MainMenuRider m_MainMenuRider;
	public MainMenuManager m_MainMenuManager;
	public AchievementManager m_AchievementManager;
	
	/// <summary>
	/// Holds the completed achievements fetched in OnEnable; it is cleared before each refetch and
	/// passed to the achievement window.
	/// </summary>
	private HashSet<int> _ComplAchList;
	public GameObject m_AchievementWindowGO;
	#endregion
	
	#region  Private Members
	public GameObject m_MarketTabPrefab;
	private MarketTab _CreatedMarketTab;
	
	public GameObject m_MarketItemPrefab;
	private MarketItem _CreatedMarketItem;
	
	public GameObject m_CharacterTabPrefab;
	private CharacterTab _CreatedCharacterTab;
	
	public GameObject m_SpellItemPrefab;
	private SpellItem _CreatedSpellItem;
	
	public GameObject m_ProgressIndicator;
	
	/// <summary>
	/// Real time of the last random event roll; 0 means no roll has happened yet for this instance,
	/// which forces a roll on the first enable.
	/// </summary>
	private float m_LastRandomEventTime;
	
	//Enter the number of market and character tab counts
	private float _MarketTabCount = 7;
	private float _MarketItemCount = 7;
	private float _CharacterTabCount = 3;
	private float _SpellItemCount = 5;
	
	//5 min
	private float m_RandomEventTimePeriod = 300f;
	
	//Event helpers
	private int[] _EnableEnemyCountByLevel = new[]{4,5,6,7};
	private int[] _EnablePowerupCountByLevel = new[]{2,3,4,5};
	
	//Logo sounds
	public SoundFx m_MarketOpenSound;
	public SoundFx m_CharacterOpenSound;
	public SoundFx m_InAppOpenSound;
	public SoundFx m_SettingsOpenSound;
	public SoundFx m_StartGameSound;
	
	//Corvus
	public UISprite m_CorvusSplash;
	#endregion
	
	public void Start()
	{
		GameStatistics.InitializeMembers();
		
		// Menu pools are filled only while the GlobalVariables flag reports them as not yet
		// created.
		if(!GlobalVariables.m_MenuPoolsCretated)
		{
			ObjectPool.InitializeMainMenuPools();
			FillMainMenuPools();
		}
	}
	
	private void FillMainMenuPools()
	{
		for(int count=0;count<_MarketTabCount;count++)
		{
			// Instantiated without a position, so each copy keeps its prefab's transform.
			_CreatedMarketTab = ((GameObject)Instantiate(m_MarketTabPrefab)).transform.GetComponent<MarketTab>();	
			ObjectPool.AddIdleMarketTab(_CreatedMarketTab);
		}
		
		for(int count=0;count<_MarketItemCount;count++)
		{
			_CreatedMarketItem = ((GameObject)Instantiate(m_MarketItemPrefab)).transform.GetComponent<MarketItem>();	
			ObjectPool.AddIdleMarketItem(_CreatedMarketItem);
		}
		
		for(int count=0;count<_CharacterTabCount;count++)
		{
			_CreatedCharacterTab = ((GameObject)Instantiate(m_CharacterTabPrefab)).transform.GetComponent<CharacterTab>();	
			ObjectPool.AddIdleCharacterTab(_CreatedCharacterTab);
		}
		
		for(int count=0;count<_SpellItemCount;count++)
		{
			_CreatedSpellItem = ((GameObject)Instantiate(m_SpellItemPrefab)).transform.GetComponent<SpellItem>();	
			ObjectPool.AddIdleSpellItem(_CreatedSpellItem);
		}
	}
	
	#region  Main Menu Buttons
	public void ShowMarketUI()
	{
		if(m_MarketOpenSound != null)
			m_MarketOpenSound.Play();
		
		m_MainMenuRider.ResetPosition();
		m_MainMenuManager.m_MenuState = MenuStates.Market;
		
		// The market and character screens also reset the menu rider and turn on the main camera;
		// OnEnable turns the camera off again.
		m_MarketUIGO.SetActive(true);
		
		m_MainCamera.SetActive(true);
		m_MarketUI.StartTabWaiting();
		
		m_MainUIGO.SetActive(false);
	}
	
	public void ShowCharacterUI()
	{
		if(m_CharacterOpenSound != null)
			m_CharacterOpenSound.Play();
		
		m_MainMenuRider.ResetPosition();
		m_MainMenuManager.m_MenuState = MenuStates.Charecter;
		
		m_CharacterUIGO.SetActive(true);
		
		m_MainCamera.SetActive(true);
		
		m_CharacterUI.StartTabWaiting();
		
		m_MainUIGO.SetActive(false);
	}
	
	public void ShowInAppUI()
	{
		if(m_InAppOpenSound != null)
			m_InAppOpenSound.Play();
		
		m_MainMenuManager.m_MenuState = MenuStates.InApp;
		
		m_InAppUIGO.SetActive(true);
		m_MainUIGO.SetActive(false);
	}
	
	public void ShowSettings()
	{
		if(m_SettingsOpenSound != null)
			m_SettingsOpenSound.Play();
		
		m_MainMenuManager.m_MenuState = MenuStates.Settings;
		
		m_SettingsUIGO.SetActive(true);
		m_MainUIGO.SetActive(false);
	}
	
	public void ShowCredits()
	{
		if(m_MarketOpenSound != null)
			m_MarketOpenSound.Play();
		
		m_MainMenuManager.m_MenuState = MenuStates.Credits;
		
		m_CreditsUIGO.SetActive(true);
		m_MainUIGO.SetActive(false);
	}
	
	public void StartGame()
	{
		if(m_StartGameSound != null)
			m_StartGameSound.Play();
		m_MainMenuManager.m_MenuState = MenuStates.StartGame;
		
		m_StartGameUIGO.SetActive(true);
		m_MainUIGO.SetActive(false);
	}
	#endregion
	
	#region Level Buttons
	public void OpenMissionMode()
	{ 
		m_ScreenFade.SetActive(true);
		m_MainMenuManager.m_MenuState = MenuStates.StartGame;
		// Started by name, so renaming StartMission breaks this call at runtime instead of at
		// compile time.
		StartCoroutine("StartMission");
	}
	
	IEnumerator StartMission()
	{
		// Waits one second in scaled time, giving the screen fade that long before the next scene
		// type is set and the transition scene loads asynchronously.
		yield return new WaitForSeconds(1f);
		GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.Missions;
		Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
	}
	#endregion
	
	/// <summary>
	/// Runs every time the object becomes active, not just once, so the event roll and the
	/// achievement handling repeat on each activation.
	/// </summary>
	private void OnEnable()
	{
		//Start Music
		if(MusicManager.instance != null)
			MusicManager.instance.FadeIn(MusicManager.instance.m_MainMenuMusic);
		
		//Set boost and reduce data
		StartCoroutine(WaitRandomEvent());
		
		//Achievements
		if(GlobalVariables.m_AllData != null)
		{
			m_AchievementManager.CheckAchievements(true);
			m_AchievementManager.SendAchievements();
			m_AchievementManager.SendScores();

			// Drops old entries before the reference is replaced or the window is filled.
			if(_ComplAchList != null)
				_ComplAchList.Clear();
			
			// When coming from a game straight to missions, completed achievements are neither
			// shown nor cleared.
			if(!MissionManager.m_FromGameToMision)
			{
				_ComplAchList = m_AchievementManager.GetCompletedAchievementsList();
				
				if(_ComplAchList != null && _ComplAchList.Count > 0)
				{
					m_AchievementWindowGO.SetActive(true);
					m_AchievementWindowGO.GetComponent<AchievementWindow>().FillAchievementList(_ComplAchList, null);
				}
				// Cleared whether or not the window was shown, so each completed achievement is
				// listed only once here.
				m_AchievementManager.ClearCompletedAchievements();
			}
		}
		
		m_MainMenuManager.m_MenuState = MenuStates.Main;
		
		m_MainCamera.SetActive(false);
	}
	
	IEnumerator WaitRandomEvent()
	{
		yield return new WaitForSeconds(0.5f);
		// A new roll happens on the first run, or once 300 seconds of real time (unaffected by
		// timeScale) have passed since the last roll; otherwise the previous GlobalVariables
		// choice stays.
		if(m_LastRandomEventTime == 0 || Time.realtimeSinceStartup - m_LastRandomEventTime >= m_RandomEventTimePeriod)
		{
			m_LastRandomEventTime = Time.realtimeSinceStartup;
			int randomIndex = 0;
			// Integer Random.Range excludes its maximum, so each pick is an index from 0 to the
			// enum's member count minus one.
			GlobalVariables.m_RandomEventType = Random.Range(0,System.Enum.GetNames(typeof(GlobalVariables.RandomEventTypes)).Length);
			GlobalVariables.m_BoostableObjectType = Random.Range(0,System.Enum.GetNames(typeof(GlobalVariables.BoostableReducableObjectTypes)).Length);
			
			// Object types 0 and 2 take the enemy branch; every other type takes the powerup
			// branch.
			if((byte)GlobalVariables.m_BoostableObjectType == 0 || (byte)GlobalVariables.m_BoostableObjectType == 2)
			{
				// For example, level 2 gives a bound of 6, so m_BoostObjectIndex is 0 to 5; level
				// 9 uses entry 3, a bound of 7, so the index is 0 to 6.
				if(GlobalVariables.m_AllData.m_PlayerData.m_Level <= 3)
					randomIndex = _EnableEnemyCountByLevel[GlobalVariables.m_AllData.m_PlayerData.m_Level];
				else
					randomIndex = _EnableEnemyCountByLevel[3];
			
				GlobalVariables.m_BoostObjectIndex = Random.Range(0,randomIndex);
				// The index is reused as an EnemySubType value, so only the lowest subtype values,
				// up to the bound, can be picked.
				GlobalVariables.m_DamageDoubledEnemyType = (EnemySubType)(byte)GlobalVariables.m_BoostObjectIndex;
			}
			else
			{
				// For example, level 1 gives a bound of 3, so the powerup index is 0 to 2.
				if(GlobalVariables.m_AllData.m_PlayerData.m_Level <= 3)
					randomIndex = _EnablePowerupCountByLevel[GlobalVariables.m_AllData.m_PlayerData.m_Level];
				else
					randomIndex = _EnablePowerupCountByLevel[3];
			
				GlobalVariables.m_BoostObjectIndex = Random.Range(0,randomIndex);
			}
		}
	}
}
