/*
 * Handles the pause menu's actions: returning to the main menu, and restarting the run through a
 * screen fade. RestartGame sets the Restart state and starts a fade. Update waits until the fade
 * sprite is fully opaque, then Restart frees memory, resets the tile, player, spawn, runner,
 * statistics, bow, camera and game-type objects, sets StartAnimation and hides this menu.
 * ReturnMainMenu does a similar reset and loads the transition scene with MainMenu set as the next
 * scene. OnEnable offers restart and main-menu options only when the menu opens during Continue.
 */
using UnityEngine;
using System;

public class PauseMenu : MonoBehaviour {
    public GameObject m_PauseButton;
    public ScreenFade m_ScreenFade;
    public GameObject m_ProgressIndicator;
    public NewRecord m_NewRecord;
    public CameraOrientation m_CameraOrientation;
    public SpawnManager2 m_SpawnManager2;
    public WarriorGameType m_WarriorGameType;
    public RunnerGameType m_RunnerGameType;
    public GameObject m_RestartContainer;
    public GameObject m_ReturnMainMenuContainer;
    
    /// <summary>
    /// When the menu opens in any state other than Continue, only its remaining controls are shown.
    /// </summary>
    void OnEnable(){
        if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue){
            m_RestartContainer.SetActive(false);
            m_ReturnMainMenuContainer.SetActive(false);
        }
        else{
            m_RestartContainer.SetActive(true);
            m_ReturnMainMenuContainer.SetActive(true);
        }
    }
	void Update () {
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart){
            // Full opacity means the fade has covered the screen, so the reset happens out of
            // view. Restart sets the state to StartAnimation, which keeps this from firing again.
            if(m_ScreenFade.m_Sprite.color.a >= 1){                
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                Restart();
            }
        }
    }
    public void ReturnMainMenu(){     
        GlobalVariables.m_BannerClicked = false;
        // Time is set back to normal speed and the state changed before the reset and the scene
        // load.
        Time.timeScale = 1;
        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.ReturnMainMenu;
        m_ProgressIndicator.SetActive(true);        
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
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        // The next scene type is set before the asynchronous load starts, so the value is in place
        // once the transition scene is loading.
        GlobalVariables.m_NextSceneType = GlobalVariables.SceneTypes.MainMenu;
        Application.LoadLevelAsync(GlobalVariables.m_TransitionSceneName);
    }
    public void RestartGame(){
        GlobalVariables.m_BannerClicked = false;
        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Restart;               
        m_ScreenFade.StartFading(true);
    }
    private void Restart(){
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
        // Time is set back to normal speed, and StartAnimation replaces Restart, so the Update
        // check above no longer matches.
        Time.timeScale = 1;
        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.StartAnimation;
        // Hiding the menu's own object stops its Update until it is enabled again.
        gameObject.SetActive(false); 
    }
}
