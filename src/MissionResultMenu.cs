/*
 * Shows the end-of-mission result screen. On enable it fills the stat, score and reward labels
 * from the selected mission and the shared game statistics, checks for a level-up and saves. Timed
 * coroutines then capture a screenshot, flash a progress indicator and freeze time. Update watches
 * the shared game state and fade alpha so a restart runs only once the screen is fully faded. Each
 * exit path resets the same set of shared managers before either reloading play in place or
 * loading the transition scene toward the main menu or the mission list.
 */
using UnityEngine;
using System;
using System.Collections;

public class MissionResultMenu : MonoBehaviour {
	public ScreenFade m_ScreenFade;
	public GameManager m_GameManager;

	private FbManager _FbManager;
	private TwtManager _TwtManager;

	public UILabel m_LbDistanceValue,
				   m_LbKillValue,
				   m_LblKillRateValue,
				   m_LbScoreValue,
				   m_LbCoinValue,
				   m_LbMissionName,
				   m_LbMissionInfo,
				   m_LbMissionComplete;

	public GameObject m_DistanceContainer,
					  m_KillContainer,
					  m_KillRateContainer,
					  m_ProgressIndicator;

	public NewRecord m_NewRecord;
	public GameObject m_DistanceRecordGO, m_KillRecordGO;
	public CameraOrientation m_CameraOrientation;
	public Camera m_MainCamera;

	public PauseManager m_PauseManager;
	public SpawnManager2 m_SpawnManager2;
	public WarriorGameType m_WarriorGameType;
	public RunnerGameType m_RunnerGameType;
	public GameObject m_LblLevelUp;
	/// <summary>
	/// Set in OnEnable from the level-up check and read about a second later by SetTimeScaleToZero
	/// to decide whether the level-up popup opens.
	/// </summary>
	private bool _IsLevelUp;

	public GameObject m_FacebookRewardContainer, m_TwitterRewardContainer;

	public GameObject m_LblLevelUpPopupContainer;
	public GameObject m_Foreground;
	public UISprite m_CoinImage;
	/// <summary>
	/// Sprite name swapped onto the coin icon when the coin doubler purchase is recorded in
	/// PlayerPrefs.
	/// </summary>
	private string _CoinDoublerImageName = "CoinX2";

	public SoundFx m_PopupCloseSound;

	/// <summary>
	/// All three stat containers are hidden first, so at most one is shown: the one matching the
	/// mission's first indicator. If the indicator matches none of Kill, KillRate or Run, no stat
	/// container appears.
	/// </summary>
	private void OnEnable() {
		m_KillContainer.SetActive (false);
		m_KillRateContainer.SetActive (false);
		m_DistanceContainer.SetActive (false);

		if (MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_Indicators [0] == MissionManager.MissionIndicatorType.Kill) {
			m_KillContainer.SetActive (true);
		} else if (MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_Indicators [0] == MissionManager.MissionIndicatorType.KillRate) {
			m_KillRateContainer.SetActive (true);
		} else if (MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_Indicators [0] == MissionManager.MissionIndicatorType.Run) {
			m_DistanceContainer.SetActive (true);
		}

		m_LbMissionName.text = MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].Name + " (" + MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].GetRewardInfo() + ")";
		m_LbMissionInfo.text = MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].Description;

		// If neither the completed nor the failed flag is set, this label keeps whatever text it
		// already had.
		if (MissionManager.m_MissionCompleted)
			m_LbMissionComplete.text = LocalizationManager.GetLocalizedText (LocalizationManager.LocalizationKeys.Missions_Complete.ToString ());
		else if (MissionManager.m_MissionFailed)
			m_LbMissionComplete.text = LocalizationManager.GetLocalizedText (LocalizationManager.LocalizationKeys.Missions_Fail.ToString ());


		if (PlayerPrefs.HasKey (GlobalVariables.InAppItemType.CoinDoubler.ToString ()) && PlayerPrefs.GetInt (GlobalVariables.InAppItemType.CoinDoubler.ToString ()) == 1)
			m_CoinImage.spriteName = _CoinDoublerImageName;

		m_DistanceRecordGO.SetActive (false);
		m_KillRecordGO.SetActive (false);
		m_Foreground.SetActive (true);

		// One day is subtracted from now, so a social reward is offered only if the last post was
		// at least 24 hours ago. Example: last post yesterday 10:00, now today 10:30, shifted time
		// is yesterday 10:30, which compares as later, so the container is shown.
		GlobalVariables.m_CurrentTime = System.DateTime.Now;
		GlobalVariables.m_CurrentTime = GlobalVariables.m_CurrentTime.AddDays (-1);

		if (System.DateTime.Compare (GlobalVariables.m_CurrentTime, GlobalVariables.m_LastFacebookPostTime) >= 0) {
			m_FacebookRewardContainer.SetActive (true);
		} else {
			m_FacebookRewardContainer.SetActive (false);
		}

		if (System.DateTime.Compare (GlobalVariables.m_CurrentTime, GlobalVariables.m_LastTwitterPostTime) >= 0) {
			m_TwitterRewardContainer.SetActive (true);
		} else {
			m_TwitterRewardContainer.SetActive (false);
		}

		m_LbDistanceValue.text = Mathf.RoundToInt (GameStatistics.RunDistance).ToString ();

		// Sums kills over every entry of the per-enemy kill array to give one total.
		int totalKill = 0;
		for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++) {
			totalKill += GameStatistics.m_KilledEnemies [i];
		}

		m_LbKillValue.text = totalKill.ToString ();

		// Both kill-rate values are computed here before the kill-rate label and the score sum
		// below read them.
		GameStatistics.CalculateKillRate ();
		GameStatistics.CalculateKillRateScore ();

		// change earned coin property
		m_GameManager.CalculateEarnedCoin ();

		// show melee kill rate if current mission needs it
		if (MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_Indicators[0] == MissionManager.MissionIndicatorType.KillRate
		    && MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_IsMelee) {
			m_LblKillRateValue.text = GameStatistics.GetCurrentKillRateByMelee().ToString() + " %";
		} else {
			m_LblKillRateValue.text = GameStatistics.m_KillRate.ToString () + " %";
		}

		// Displayed score is the sum of kill, distance and kill-rate scores.
		m_LbScoreValue.text = (GameStatistics.KillScore + GameStatistics.DistanceScore + GameStatistics.m_KillRateScore).ToString ();

		// calculate coin value
		int coinValue = m_GameManager.m_EarnedCoin;

		// The mission's coin reward is added only on completion. Example: 150 coins earned in play
		// plus a 100 coin reward gives "250" followed by the plural coin word.
		if (MissionManager.m_MissionCompleted)
			coinValue += MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].GetCoinRewardValue ();
		
		m_LbCoinValue.text = coinValue.ToString ();
		
		m_LbCoinValue.text += " " + LocalizationManager.GetLocalizedText (LocalizationManager.LocalizationKeys.General_RewardType_Coin_Plural.ToString ());

		// Gems are granted only on a mission's first completion, so a replay shows coins only.
		if (MissionManager.m_MissionCompleted && MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_NewlyCompleted) {
			// The getter must return nonzero to show gems. The singular or plural word is then
			// chosen from the m_GemRewardValue field: exactly 1 uses the singular key and above 1
			// the plural one, as in " / 3" followed by the plural gem word.
			if (MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].GetGemRewardValue () != 0) {
				if (MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_GemRewardValue == 1) {
					m_LbCoinValue.text += " / " + MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].GetGemRewardValue ().ToString () + " " + LocalizationManager.GetLocalizedText (LocalizationManager.LocalizationKeys.General_RewardType_Gem.ToString ());
				} else if (MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].m_GemRewardValue > 1) {
					m_LbCoinValue.text += " / " + MissionManager.m_MissionItems [MissionManager.m_SelectedMissionIndex].GetGemRewardValue ().ToString () + " " + LocalizationManager.GetLocalizedText (LocalizationManager.LocalizationKeys.General_RewardType_Gem_Plural.ToString ());
				}
			}
		}

		GlobalVariables.m_PlayerController.m_RiderAnimation.Stop();
		GlobalVariables.m_PlayerController.m_RiderHorseAnimation.Stop();

		if (m_GameManager.CheckLeveUp()) {
			m_LblLevelUp.SetActive(true);
			_IsLevelUp = true;
		} else  {
			m_LblLevelUp.SetActive(false);
			_IsLevelUp = false;
		}

		// Saving comes after the coin calculation and level-up check, so their results are
		// included in the saved data.
		DataManager.Save();

		// Both coroutines start together. The screenshot is taken at 0.5 s and the indicator turns
		// on at about 0.7 s. At 1.0 s the indicator and foreground are hidden and time is frozen.
		StartCoroutine (CaptureScreenShot());
		StartCoroutine (SetTimeScaleToZero());
	}

	// Update is called once per frame
	void Update () {
		// fade
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart) {
			// Restart runs once the fade sprite is fully opaque. Restart changes the game state
			// and deactivates this object, so it does not fire again.
			if(m_ScreenFade.m_Sprite.color.a >= 1.0f) {
				Restart();
			}
		}

		// Each reward flag is cleared after hiding its container, so the hide happens once per
		// reward taken.
		if (GlobalVariables.m_IsFacebookRewardTaken) {
			m_FacebookRewardContainer.SetActive(false);
			GlobalVariables.m_IsFacebookRewardTaken = false;
		}
		
		if (GlobalVariables.m_IsTwitterRewardTaken) {
			m_TwitterRewardContainer.SetActive(false);
			GlobalVariables.m_IsTwitterRewardTaken = false;
		}
	}

	private IEnumerator CaptureScreenShot()
	{
		// WaitForSeconds uses scaled time, so this delay must finish before time is frozen at the
		// 1.0 s mark.
		yield return new WaitForSeconds(0.5f);
		Application.CaptureScreenshot (GlobalVariables.m_CapturedImageName);
		StartCoroutine (ShowProgressIndicator());
	}
	
	private IEnumerator ShowProgressIndicator()
	{
		yield return new WaitForSeconds(0.2f);
		m_ProgressIndicator.SetActive (true);
	}
	
	private IEnumerator SetTimeScaleToZero()
	{
		yield return new WaitForSeconds (1.0f);
		m_ProgressIndicator.SetActive (false);
		m_Foreground.SetActive (false);

		if (_IsLevelUp)
			m_LblLevelUpPopupContainer.SetActive (true);

		// Freezes gameplay behind the menu. Every exit path sets the time scale back to 1.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Hands posting to the shared alert popup, selecting its type before activating it.
	/// </summary>
	public void PostToFacebook() {
		AlertUI.Instance.m_AlertType = AlertTypes.PostScoreToFacebook;
		AlertUI.Instance.gameObject.SetActive (true);
	}

	public void PostToTwitter() {
		AlertUI.Instance.m_AlertType = AlertTypes.PostScoreToTwitter;
		AlertUI.Instance.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Time scale is restored first because the menu froze it. The shared managers are reset, and
	/// the next scene type is recorded before the transition scene loads.
	/// </summary>
	public void ReturnMainMenu()
	{
		if (m_PopupCloseSound != null) {
			m_PopupCloseSound.PlayWithoutAnyRestriction();
		}
		Time.timeScale = 1.0f;

		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.ReturnMainMenu;
		m_ProgressIndicator.SetActive (true);

		m_GameManager.CheckLeveUp ();

		GlobalVariables.m_Runner.m_RiderRagdoll.CloseRagdolls();
		GlobalVariables.m_TileManager.ReturnMainMenu();
		GlobalVariables.m_PlayerController.Reset ();
		GlobalVariables.m_SpawnManager.Reset ();

		GlobalVariables.m_Runner.Reset ();
		GameStatistics.InitializeMembers ();

		GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().Restart();

		m_CameraOrientation.Reset ();

		m_SpawnManager2.Reset ();
		m_WarriorGameType.Reset ();
		m_RunnerGameType.Reset ();

		m_NewRecord.m_WasNewDistanceOccured = false;
		m_NewRecord.m_WasNewKillOccured = false;
		
		MissionManager.Reset ();
		
		// Unused assets are unloaded and a collection is forced only after the resets.
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();
		
		GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.MainMenu;
		// The transition scene loads asynchronously and then reads m_NextSceneType to pick its
		// destination.
		Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
	}

	/// <summary>
	/// Only sets the Restart state, switches to in-game music and starts the fade to opaque. The
	/// actual reset happens later in Restart, once Update sees the fade complete.
	/// </summary>
	public void RestartGame()
	{
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Restart;
		MusicManager.instance.FadeIn (MusicManager.instance.m_InGameMusic);
		m_ScreenFade.StartFading (true);
	}

	/// <summary>
	/// Resets the same managers as the menu exits but calls TileManager.Reset instead of
	/// ReturnMainMenu and loads no scene. It re-enables the main camera, sets StartAnimation, and
	/// deactivates this menu so its next activation runs OnEnable again.
	/// </summary>
	private void Restart()
	{
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();
		
		GlobalVariables.m_Runner.m_RiderRagdoll.CloseRagdolls();
		GlobalVariables.m_TileManager.Reset();
		GlobalVariables.m_PlayerController.Reset ();
		GlobalVariables.m_SpawnManager.Reset ();

		GlobalVariables.m_Runner.Reset ();
		GameStatistics.InitializeMembers ();

		GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().Restart();

		m_CameraOrientation.Reset ();

		m_SpawnManager2.Reset ();
		m_WarriorGameType.Reset ();
		m_RunnerGameType.Reset ();
		MissionManager.Reset ();

		m_NewRecord.m_WasNewDistanceOccured = false;
		m_NewRecord.m_WasNewKillOccured = false;

		m_MainCamera.enabled = true;
		
		Time.timeScale = 1.0f;
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.StartAnimation;
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Follows the same steps as ReturnMainMenu, including the ReturnMainMenu game state. It
	/// differs only in marking an ad as available and targeting the Missions scene.
	/// </summary>
	public void ReturnMissionScene()
	{
		if (m_PopupCloseSound != null) {
			m_PopupCloseSound.PlayWithoutAnyRestriction();
		}
		Time.timeScale = 1.0f;

		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.ReturnMainMenu;
		m_ProgressIndicator.SetActive (true);
		
		m_GameManager.CheckLeveUp ();

		GlobalVariables.m_Runner.m_RiderRagdoll.CloseRagdolls();
		GlobalVariables.m_TileManager.ReturnMainMenu();
		GlobalVariables.m_PlayerController.Reset ();
		GlobalVariables.m_SpawnManager.Reset ();
		
		GlobalVariables.m_Runner.Reset ();
		GameStatistics.InitializeMembers ();
		
		GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().Restart();
		
		m_CameraOrientation.Reset ();
		
		m_SpawnManager2.Reset ();
		m_WarriorGameType.Reset ();
		m_RunnerGameType.Reset ();
		
		m_NewRecord.m_WasNewDistanceOccured = false;
		m_NewRecord.m_WasNewKillOccured = false;
		
		MissionManager.Reset ();
		
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();

		MissionManager.m_AdAvailable = true;
		
		GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.Missions;
		Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
	}
}
