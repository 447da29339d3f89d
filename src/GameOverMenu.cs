/*
 * Drives the game-over screen. On enable it fills the labels from GameStatistics and GameManager
 * and chooses which social reward buttons to show. It then checks level-up and achievements, fills
 * the achievement window, saves, and starts timed coroutines that capture a screenshot, briefly
 * show a progress indicator, then hide the foreground and freeze time. ReturnMainMenu resets the
 * gameplay systems and loads the transition scene. RestartGame sets the Restart state and starts a
 * fade; Update calls Restart once the fade sprite is fully opaque, and Restart runs the same
 * resets before resuming play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverMenu : MonoBehaviour 
{
	#region Members

    public ScreenFade m_ScreenFade;
	public GameManager m_GameManager;
    public AchievementManager m_AchievementManager;

    private FbManager _FbManager;
    private TwtManager _TwtManager;

    private HashSet<int> _ComplAchList;

    public AchievementWindow m_AchWindow;

    public GameObject m_AchievementGrid;

    public UILabel m_LbDistanceValue;
    public UILabel m_LbKillValue;
    public UILabel m_LblKillRateValue;
    public UILabel m_LbScoreValue;
    public UILabel m_LbCoinValue;

    public GameObject m_ProgressIndicator;

    public NewRecord m_NewRecord;
    public GameObject m_DistanceRecordGO;
    public GameObject m_KillRecordGO;

    public CameraOrientation m_CameraOrientation;
	public Camera m_MainCamera;

    public PauseManager m_PauseManager;
    public SpawnManager2 m_SpawnManager2;
    public WarriorGameType m_WarriorGameType;
    public RunnerGameType m_RunnerGameType;

    public GameObject m_LblLevelUp;

    private bool _IsLevelUp;

    public UIScrollView m_AchievementScrollView;

    private string _CoinDoublerImageName="CoinX2";

    public GameObject m_FacebookRewardContainer;
    public GameObject m_TwitterRewardContainer;

    public GameObject m_LblLevelUpPopupContainer;

    public GameObject m_Foreground;

    public UISprite m_CoinImage;

    public SoundFx m_PopupCloseSound;
	
	#endregion

	#region Methods

	void OnEnable()
	{
        // A stored value of 1 for the coin doubler key swaps in the doubled-coin icon.
        if ( PlayerPrefs.HasKey(GlobalVariables.InAppItemType.CoinDoubler.ToString()) && PlayerPrefs.GetInt(GlobalVariables.InAppItemType.CoinDoubler.ToString()) == 1)
        {
            m_CoinImage.spriteName = _CoinDoublerImageName;
        }

        // Both record markers start hidden each time the menu opens.
        m_DistanceRecordGO.SetActive(false);
        m_KillRecordGO.SetActive(false);

        // The foreground stays up until SetTimeScaleToZero hides it one second later.
        m_Foreground.SetActive(true);

        //Facebook and Twitter reward
        GlobalVariables.m_CurrentTime = System.DateTime.Now;
        // Moving now back one day means a reward shows only if the last post is at least 24 hours
        // old; for example, a last post at 10:00 yesterday with now at 10:00 today compares equal
        // and shows the button.
        GlobalVariables.m_CurrentTime = GlobalVariables.m_CurrentTime.AddDays(-1);

        if(System.DateTime.Compare(GlobalVariables.m_CurrentTime, GlobalVariables.m_LastFacebookPostTime)>=0)
        {
            m_FacebookRewardContainer.SetActive(true);
        }
        else
        {
            m_FacebookRewardContainer.SetActive(false);
        }

        if (System.DateTime.Compare(GlobalVariables.m_CurrentTime, GlobalVariables.m_LastTwitterPostTime) >= 0)
        {
            m_TwitterRewardContainer.SetActive(true);
        }
        else
        {
            m_TwitterRewardContainer.SetActive(false);
        }

       
		m_LbDistanceValue.text = Mathf.RoundToInt(GameStatistics.RunDistance).ToString();
		
        int totalEnemyKilled=0;

        // Sums the per-type kill counts; for example, {3,0,5} gives 8.
        for(int i=0;i<GameStatistics.m_KilledEnemies.Length;i++)
        {
            totalEnemyKilled+=GameStatistics.m_KilledEnemies[i];
        }

        m_LbKillValue.text = totalEnemyKilled.ToString();

        // The kill rate must be computed before its score and before m_KillRate is displayed
        // below.
        GameStatistics.CalculateKillRate();
        GameStatistics.CalculateKillRateScore();

		// Earned coins are computed here so the coin label below shows the new value.
		m_GameManager.CalculateEarnedCoin();
		
		m_LblKillRateValue.text = GameStatistics.m_KillRate.ToString()+"%";
		// The displayed score is the sum of kill, distance and kill-rate scores.
		m_LbScoreValue.text = (GameStatistics.KillScore+GameStatistics.DistanceScore+GameStatistics.m_KillRateScore).ToString();
		m_LbCoinValue.text= m_GameManager.m_EarnedCoin.ToString()+" "+LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Coin_Plural.ToString());
		
	    GlobalVariables.m_PlayerController.m_RiderAnimation.Stop();
	    GlobalVariables.m_PlayerController.m_RiderHorseAnimation.Stop();

        // The result drives both this label and the level-up popup shown later in
        // SetTimeScaleToZero.
        if (m_GameManager.CheckLeveUp())
        {
            m_LblLevelUp.SetActive(true);
            _IsLevelUp = true;
        }
        else
        {
            m_LblLevelUp.SetActive(false);
            _IsLevelUp = false;
        }

        // Achievements are checked, read and handed to the window before
        // ClearCompletedAchievements runs.
        m_AchievementManager.CheckAchievements(false);
        _ComplAchList = m_AchievementManager.GetCompletedAchievementsList();

        m_AchWindow.FillAchievementList(_ComplAchList,GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementsSet);	    
        
        m_AchievementManager.ClearCompletedAchievements();

	    // Saving comes after stats, coins and achievements are updated.
	    DataManager.Save();
	    
	    // Timeline in scaled time: the screenshot at 0.5 s, the indicator at 0.7 s, and at 1.0 s
	    // the indicator and foreground hide and time freezes. The screenshot is therefore taken
	    // with the foreground still shown.
	    StartCoroutine(CaptureScreenShot());

        m_AchievementScrollView.ResetPosition();

	    StartCoroutine(SetTimeScaleToZero());
	}		
	
	void Update()
	{
		// The reset waits for full fade opacity so it happens behind an opaque screen.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart) 
		{
			if(m_ScreenFade.m_Sprite.color.a>=1)
			{			
				Restart();	
			}
		}

        // The reward flags are consumed here, so each taken reward hides its button once.
        if (GlobalVariables.m_IsFacebookRewardTaken)
        {
            m_FacebookRewardContainer.SetActive(false);
            GlobalVariables.m_IsFacebookRewardTaken = false;
        }

        if (GlobalVariables.m_IsTwitterRewardTaken)
        {
            m_TwitterRewardContainer.SetActive(false);
            GlobalVariables.m_IsTwitterRewardTaken = false;
        }
	}
    private IEnumerator CaptureScreenShot()
    {
        yield return new WaitForSeconds(0.5f);

        Application.CaptureScreenshot(GlobalVariables.m_CapturedImageName);

        StartCoroutine(ShowProgressIndicator());
    }

    private IEnumerator ShowProgressIndicator()
    {
        yield return new WaitForSeconds(0.2f);

        m_ProgressIndicator.SetActive(true);
    }

    private IEnumerator SetTimeScaleToZero()
    {
        yield return new WaitForSeconds(1.0f);

        m_ProgressIndicator.SetActive(false);

        m_Foreground.SetActive(false);

        if (_IsLevelUp)
        {
            m_LblLevelUpPopupContainer.SetActive(true);
        }

        // This freezes scaled time, so WaitForSeconds coroutines stall until ReturnMainMenu or
        // Restart sets timeScale back to 1.
        Time.timeScale = 0;
    }

    public void PostToFacebook()
    {
        AlertUI.Instance.m_AlertType = AlertTypes.PostScoreToFacebook;
        AlertUI.Instance.gameObject.SetActive(true);
    }

    public void PostToTwitter()
    {
        AlertUI.Instance.m_AlertType = AlertTypes.PostScoreToTwitter;
        AlertUI.Instance.gameObject.SetActive(true);
    }

	public void ReturnMainMenu()
	{		
        if (m_PopupCloseSound != null)
        {
            m_PopupCloseSound.PlayWithoutAnyRestriction();
        }

        // Time is restored before the resets and the scene load.
        Time.timeScale = 1f;

        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.ReturnMainMenu;

        m_ProgressIndicator.SetActive(true);

        // The return value is ignored here.
        m_GameManager.CheckLeveUp();
        
        GlobalVariables.m_Runner.m_RiderRagdoll.CloseRagdolls();
        GlobalVariables.m_TileManager.ReturnMainMenu();
		GlobalVariables.m_PlayerController.Reset();
		GlobalVariables.m_SpawnManager.Reset();
        GlobalVariables.m_Runner.Reset();
		GameStatistics.InitializeMembers();
        GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().Restart();
		
		m_CameraOrientation.Reset();

        m_SpawnManager2.Reset();
        m_WarriorGameType.Reset();
        m_RunnerGameType.Reset();

        m_NewRecord.m_WasNewDistanceOccured = false;
        m_NewRecord.m_WasNewKillOccured = false;

        // Unused assets are unloaded and memory collected before the transition scene loads;
        // m_NextSceneType records the destination first.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.MainMenu;
        Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
	}	

    public void RestartGame()
    {
        // Update polls this state to call Restart once the fade completes.
        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Restart;
        MusicManager.instance.FadeIn(MusicManager.instance.m_InGameMusic);
        m_ScreenFade.StartFading(true);
    }
	
	/// <summary>
	/// Mirrors ReturnMainMenu's resets, but resets the tile manager instead of returning it,
	/// re-enables the main camera, sets StartAnimation and hides this menu.
	/// </summary>
	void Restart ()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

        GlobalVariables.m_Runner.m_RiderRagdoll.CloseRagdolls();
		GlobalVariables.m_TileManager.Reset();
		GlobalVariables.m_PlayerController.Reset();
		GlobalVariables.m_SpawnManager.Reset();
        GlobalVariables.m_Runner.Reset();
		GameStatistics.InitializeMembers();
        GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().Restart();

		m_CameraOrientation.Reset();
        m_SpawnManager2.Reset();
        m_WarriorGameType.Reset();
        m_RunnerGameType.Reset();

        m_NewRecord.m_WasNewDistanceOccured = false;
        m_NewRecord.m_WasNewKillOccured = false;

        m_MainCamera.enabled = true;

		Time.timeScale=1;
		
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.StartAnimation;
		
		gameObject.SetActive (false);		
	}	

    #endregion
}
