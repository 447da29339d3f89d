/*
 * Drives the in-game HUD from the global game state, polling it every frame to show or hide the
 * pause buttons, health and mana bars, distance, kill, combo, mission and arrow-type indicators,
 * and to open the camera viewport during play. Update also turns states into menus: a mission win
 * or loss opens the mission result menu, and GameOver freezes time and moves to
 * WaitingResurrection with resurrect and skip buttons shown. Resurrect either spends a gem through
 * CompleteResurrection or opens the in-app purchase UI, which InAppUIClose undoes.
 * ActivateGameOverMenu shows the game-over or mission result menu, and ToggleArrow with
 * SetSpriteNames switches between ordinary and explosive arrows.
 */
using UnityEngine;
using System.Collections;

public class MenuUI : MonoBehaviour {
    public GameObject m_MissionResultMenu;
    public GameFreeResurrectAd m_FreeResAd;
    public PauseManager m_PauseManager;
    public GameObject m_PauseButtonTransparent;
    public GameObject m_PauseButton;
    public GameObject m_PauseMenu;
    public GameManager m_GameManager;
    public GameObject m_ResButtonGO;
    public GameObject m_ResSkipButton;

    public GameObject m_FreeResAdButtonGO;
    public GameObject m_GameOverMenu;
    public GameObject m_InAppUIGO;
    private bool _IsResurrectClicked;
    public WarriorGameType m_WarriorGameType;
    public GameObject m_HealthBar;
    public GameObject m_ManaBar;
    public GameObject m_ComboIndicator;
    public GameObject m_DistanceIndicator;
    public GameObject m_KillIndicator;

    public GameObject m_ArrowTypeIndicator;
    public GameObject m_ExplosionArrowCount;
    public UILabel m_LblExplosionArrowCount;
    public UIButton m_ToggleArrowButon;
    public UISprite m_ArrowTypeSprite;
    /// <summary>
    /// These two names are applied to the indicator sprite and to all four button states together,
    /// so the button looks the same whether normal, hovered, pressed or disabled.
    /// </summary>
    private string _OrdinaryArrowSpriteName = "SwitchArrows_Broadhead";
    private string _ExplosionArrowSpriteName = "SwitchArrows_Explosive";
    

    public GameObject m_MissionKillIndicator;
    public GameObject m_MissionDistanceIndicator;
    public GameObject m_MissionKillRateIndicator;
    public Camera m_Camera;
    /// <summary>
    /// Progress of the viewport opening, from 0 to 1, advanced in Update.
    /// </summary>
    private float _CameraElapsedTime;
    private Rect _CameraRect;
    /// <summary>
    /// With a factor of 5, the opening takes about 0.2 seconds of scaled time; at 60 fps each frame
    /// adds roughly 0.083.
    /// </summary>
    private float _CameraElapsedTimeFactor = 5f;
    public SoundFx m_PopupOpenSound;
    public SoundFx m_PopupCloseSound;        
    /// <summary>
    /// Delays opening the pause menu by one second. WaitForSeconds counts scaled time, so the wait
    /// stretches with Time.timeScale.
    /// </summary>
    public void BannerClicked(){
      StartCoroutine("PauseForBannerClick");  
    }
    IEnumerator PauseForBannerClick(){
        yield return new WaitForSeconds(1);
        OpenPauseMenu();        
    }
    /// <summary>
    /// Collapses the viewport to 10% height and restarts the timer, so Update grows it back to full
    /// height once the state is Continue or Tutorial.
    /// </summary>
    public void Reset(){        
        _CameraRect = m_Camera.rect;
        _CameraRect.height = 0.1f;
        m_Camera.rect = _CameraRect;
        _CameraElapsedTime = 0f;
    }

    void Start(){
        // Copies the purchased explosive arrow count into the global counter once at scene start.
        // The HUD reads and shows that global from then on, not the inventory.
        GlobalVariables.m_ExplosiveArrowCount = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(int)GlobalVariables.MiscItemTypes.ExposiveArrow];
        if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == GlobalVariables.MiscItemTypes.ExposiveArrow){
            // Brings the indicator sprite, button sprites and count label in line with the arrow
            // type saved in player data.
            SetSpriteNames(true);
        }else{
            SetSpriteNames(false);
        }
        // The collider is sized to twice the sprite's dimensions, with zero depth, so the tap area
        // is larger than the visible icon.
        BoxCollider arrowButtonBC = m_ToggleArrowButon.transform.GetComponent<BoxCollider>();
        arrowButtonBC.size = new Vector3(m_ArrowTypeSprite.XDimension * 2, m_ArrowTypeSprite.YDimension * 2 ,0);
    }
    public PlayerMagicShield m_PlayerMagicShield;
    /// <summary>
    /// Written each frame by ManaBar with the current spell color. It is put back on
    /// m_ManaBarSprite when pausing, restarting or resurrecting, so any tint left by the pulse
    /// tween is undone.
    /// </summary>
    public Color m_ManaColor;
    public UISprite m_ManaBarSprite;
	
	void Update () {
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            // Runs only until the height reaches 1. Lerp clamps its input, so once the timer
            // passes 1 the height is exactly 1, the timer goes back to 0, and this block stops
            // running.
            if(m_Camera.rect.height < 1){
                _CameraRect = m_Camera.rect;
                _CameraElapsedTime += Time.deltaTime * _CameraElapsedTimeFactor;
                _CameraRect.height = Mathf.Lerp(0.1f,1,_CameraElapsedTime);
                m_Camera.rect = _CameraRect;
                if(_CameraElapsedTime >= 1){
                    _CameraElapsedTime = 0;
                }
            }
            
        }
        // Stops the full-mana pulse while paused or restarting; without this the tween would keep
        // changing the bar's color behind the menu.
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Pause){
            m_ManaBarSprite.color = m_ManaColor;
            m_ManaBar.GetComponent<ManaBar>().m_TWC.enabled = false;
        }

        // The pause buttons exist only in Continue, so they are hidden during Tutorial as well as
        // in every menu state.
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue && !m_PauseButtonTransparent.activeSelf){
            m_PauseButtonTransparent.SetActive(true);
        }
        else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue){
            m_PauseButtonTransparent.SetActive(false);
        }        
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue && !m_PauseButton.activeSelf){
            m_PauseButton.SetActive(true);
        }
        else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue){
            m_PauseButton.SetActive(false);
        }
        // The health bar, mana bar, distance and kill indicators share one rule: shown during
        // Continue or Tutorial, hidden in all other states.
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            if(!m_HealthBar.activeSelf){
                m_HealthBar.SetActive(true);
            }
        }
        else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
            m_HealthBar.SetActive(false);
        }

        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            if(!m_ManaBar.activeSelf){
                m_ManaBar.SetActive(true);
            }
        }
        else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
            m_ManaBar.SetActive(false);
        }

        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            if(!m_DistanceIndicator.activeSelf){
                m_DistanceIndicator.SetActive(true);
            }
        }
        else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
            if(m_DistanceIndicator.activeSelf){
                m_DistanceIndicator.SetActive(false);
            }
        }

        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            if(!m_KillIndicator.activeSelf){
                m_KillIndicator.SetActive(true);
            }
        }
        else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
            if(m_KillIndicator.activeSelf){
                m_KillIndicator.SetActive(false);
            }
        }        
        // Only the first indicator type of the selected mission decides which mission indicator
        // appears. For example, Kill turns on the kill indicator and leaves the distance and
        // kill-rate ones off. Outside mission mode, all three are forced off every frame.
        if(GlobalVariables.m_MissionModeActive){
            if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
                // This indexes MissionManager.m_MissionItems with the selected mission index, so
                // that index must be valid whenever mission mode is active.
                if(MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_Indicators[0] ==  MissionManager.MissionIndicatorType.Kill && !m_MissionKillIndicator.activeSelf){
                    m_MissionKillIndicator.SetActive(true);
                }
            }        
            else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
                if(m_MissionKillIndicator.activeSelf){
                    m_MissionKillIndicator.SetActive(false);
                }
            }
            if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
                if(MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_Indicators[0] ==  MissionManager.MissionIndicatorType.Run && !m_MissionDistanceIndicator.activeSelf){
                    m_MissionDistanceIndicator.SetActive(true);
                }
            }        
            else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
                if(m_MissionDistanceIndicator.activeSelf){
                    m_MissionDistanceIndicator.SetActive(false);
                }
            }
            if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
                if(MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_Indicators[0] ==  MissionManager.MissionIndicatorType.KillRate && !m_MissionKillRateIndicator.activeSelf){
                    m_MissionKillRateIndicator.SetActive(true);
                }
            }        
            else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
                if(m_MissionKillRateIndicator.activeSelf){
                    m_MissionKillRateIndicator.SetActive(false);
                }
            }
            
        }
        else{
            m_MissionKillIndicator.SetActive(false);
            m_MissionDistanceIndicator.SetActive(false);
            m_MissionKillRateIndicator.SetActive(false);
        }

         //m_ComboIndicator             
        if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Pause && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.GameOverMenu && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Restart && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MissionResultMenu && GameStatistics.KillAfterDamageTaken > 1){
            m_ComboIndicator.SetActive(true);
        }
        else{
            m_ComboIndicator.SetActive(false);
        }    

        // The arrow switcher exists only for the bow. It is turned on when play is entered with
        // explosive arrows left, and the count label appears only if the explosive arrow is the
        // one selected.
        if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Bow){
            if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
                if(!m_ArrowTypeIndicator.activeSelf && GlobalVariables.m_ExplosiveArrowCount > 0){
                    m_ArrowTypeIndicator.SetActive(true);
                    if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == GlobalVariables.MiscItemTypes.ExposiveArrow){
                        m_ExplosionArrowCount.SetActive(true);
                    }   
                }
            }
            
            // An empty explosive stock hides the switcher and its count in every state. Otherwise
            // it is hidden only outside Continue and Tutorial.
            if(GlobalVariables.m_ExplosiveArrowCount == 0){
                m_ArrowTypeIndicator.SetActive(false);
                m_ExplosionArrowCount.SetActive(false);
            }
            else if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial){
                if(m_ArrowTypeIndicator.activeSelf){
                    m_ArrowTypeIndicator.SetActive(false);
                    m_ExplosionArrowCount.SetActive(false);
                }
            }

        }
        else{
            // With any other weapon, the switcher and count are hidden if the switcher was
            // showing.
            if(m_ArrowTypeIndicator.activeSelf){                       
                m_ExplosionArrowCount.SetActive(false);
                m_ArrowTypeIndicator.SetActive(false);
            }
        }   
        // This runs for any weapon type. When explosive arrows run out while selected, the player
        // is switched back to the ordinary arrow, so the selection never points at an empty stock.
        if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == GlobalVariables.MiscItemTypes.ExposiveArrow && GlobalVariables.m_ExplosiveArrowCount == 0){
            GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = GlobalVariables.MiscItemTypes.OrdinaryArrow;
            m_ArrowTypeIndicator.SetActive(false);
            m_ExplosionArrowCount.SetActive(false);
        }
        
               
        // MissionComplete and MissionFail are turned into MissionResultMenu on the same frame, so
        // this block runs once per result. Time goes back to normal speed, the fixed physics step
        // is recomputed for a scale of 1, and the main camera is turned off behind the menu.
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MissionComplete || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MissionFail){
            GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.MissionResultMenu;
            if(m_PopupOpenSound != null){
                m_PopupOpenSound.PlayWithoutAnyRestriction();
            }
            m_ResButtonGO.SetActive(false);
            m_ResSkipButton.SetActive(false);
            m_MissionResultMenu.SetActive(true);  
            Time.timeScale = 1f;
            Camera.main.enabled = false;
            Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;
            
        }
        // Time is frozen, and ActivateWaitingResurrection moves the state on at once, so this runs
        // once per death.
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.GameOver){
            Time.timeScale = 0f;
            ActivateWaitingResurrection();
        }   
        // The count label is refreshed every frame during Continue or Tutorial, and keeps its last
        // value in other states.
        SetExplosionArrowCount();
	}
    private void SetExplosionArrowCount(){
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            m_LblExplosionArrowCount.text = GlobalVariables.m_ExplosiveArrowCount.ToString();
        }
    }
    /// <summary>
    /// During the tutorial, a forbidden toggle returns before any change. An allowed toggle is
    /// recorded for the tutorial. m_IsToggleArrowClicked is set on every toggle that goes through,
    /// after which the saved arrow type and the sprites flip together.
    /// </summary>
    public void ToggleArrow(){
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial){
            if(GlobalVariables.m_IsToggleArrowForbidden){
                return;
            }
            else{
                GlobalVariables.m_TutorialToggleArrow = true;   
            }
        }
        GlobalVariables.m_IsToggleArrowClicked = true;
        if(GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == GlobalVariables.MiscItemTypes.ExposiveArrow){            
            GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = GlobalVariables.MiscItemTypes.OrdinaryArrow;            
            SetSpriteNames(false);            
        }
        else{
            GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = GlobalVariables.MiscItemTypes.ExposiveArrow;
            SetSpriteNames(true);
        }
    }
    /// <summary>
    /// The explosive choice also shows the count label; the ordinary choice hides it. This keeps
    /// the label visible only while explosive arrows are selected.
    /// </summary>
    private void SetSpriteNames(bool isExplosion){
        if(isExplosion){
            m_ArrowTypeSprite.spriteName = _ExplosionArrowSpriteName;            
            m_ToggleArrowButon.normalSprite = _ExplosionArrowSpriteName;
            m_ToggleArrowButon.hoverSprite = _ExplosionArrowSpriteName;
            m_ToggleArrowButon.pressedSprite = _ExplosionArrowSpriteName;
            m_ToggleArrowButon.disabledSprite = _ExplosionArrowSpriteName;
            m_ExplosionArrowCount.SetActive(true);
        }
        else{
            m_ExplosionArrowCount.SetActive(false);
            m_ArrowTypeSprite.spriteName = _OrdinaryArrowSpriteName;
            m_ToggleArrowButon.normalSprite = _OrdinaryArrowSpriteName;
            m_ToggleArrowButon.hoverSprite = _OrdinaryArrowSpriteName;
            m_ToggleArrowButon.pressedSprite = _OrdinaryArrowSpriteName;
            m_ToggleArrowButon.disabledSprite = _OrdinaryArrowSpriteName;
        }
    }
    /// <summary>
    /// The active check makes repeated calls, such as a banner click followed by the pause button,
    /// play the sound and pause the game only once.
    /// </summary>
    public void OpenPauseMenu(){
        if(!m_PauseMenu.activeSelf){            

             if(m_PopupOpenSound != null){
                m_PopupOpenSound.PlayWithoutAnyRestriction();
            }
            
            m_PauseMenu.SetActive(true);    
            m_PauseManager.OnApplicationPause(true);    
        }
    }
    public void ClosePauseMenu(){ 
        //Fix BannerClick Sound Problem
            if(GlobalVariables.m_BannerClicked){
                GlobalVariables.m_BannerClicked = false;
                GlobalVariables.m_AllData.m_MusicVolume = GlobalVariables.m_AllData.m_PrevMusicValue;
                GlobalVariables.m_AllData.m_SoundEffectVolume = GlobalVariables.m_AllData.m_PrevSoundEffectVolume;
            }
        // The close sound and the unpause happen only if the menu was actually open.
        if(m_PauseMenu.activeSelf){
            if( m_PopupCloseSound != null){
                m_PopupCloseSound.PlayWithoutAnyRestriction();
            }
            m_PauseMenu.SetActive(false);
            m_PauseManager.OnApplicationPause(false);
        }
    }
    /// <summary>
    /// Called from Update on GameOver. Leaving the GameOver state here stops Update from calling it
    /// again on the next frame.
    /// </summary>
    public void ActivateWaitingResurrection(){
        GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.WaitingResurrection;
        m_ResButtonGO.SetActive(true);
        m_ResSkipButton.SetActive(true);
    }
    /// <summary>
    /// A resurrection costs one gem. With no gems left, the resurrect and skip buttons and the
    /// free-ad button are hidden, and the purchase UI is opened. The flags record that Resurrect
    /// opened that UI and, where it did, hid the ad button, so InAppUIClose can restore exactly
    /// what was hidden.
    /// </summary>
    public void Resurrect(){        
        if( GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems > 0){
            CompleteResurrection();
        }
        else{
            GlobalVariables.m_IsResurrectClicked = true;
            m_ResButtonGO.SetActive(false);
            m_ResSkipButton.SetActive(false);
            if(m_FreeResAdButtonGO.activeSelf){
                GlobalVariables.m_FreeResAdButtonWasClosedByMenuUI = true;
                m_FreeResAdButtonGO.SetActive(false);
            }
            m_InAppUIGO.SetActive(true);     
        }
    }
    /// <summary>
    /// Only Resurrect calls this, after checking for at least one gem. It resumes music, clears the
    /// resurrect flags and hides the buttons, revives through the game type, restores the mana bar
    /// color, refills health, spends the gem, undoes the ragdoll, and puts time back to normal
    /// speed after the freeze set on GameOver.
    /// </summary>
    private void CompleteResurrection(){
        MusicManager.instance.FadeIn(MusicManager.instance.m_InGameMusic);
        GlobalVariables.m_IsFirstTimeResurrect = false;
        GlobalVariables.m_IsResurrectClicked = false;
        m_ResButtonGO.SetActive(false);
        m_ResSkipButton.SetActive(false);        
        m_WarriorGameType.Resurrect();
        m_ManaBarSprite.color = m_ManaColor;
        m_ManaBar.GetComponent<ManaBar>().m_TWC.enabled = false;
        GlobalVariables.m_Runner.Health = GlobalVariables.m_Runner.m_RunnerMaxHealth;                 
        // Resurrect checks for more than zero gems first, so this path never takes the count below
        // zero.
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems --;
        GlobalVariables.m_Runner.ResetRagdoll();        
        Time.timeScale = 1;
        // The fixed physics step is recomputed from the scale factor, so physics runs at the
        // restored time scale of 1.
        Time.fixedDeltaTime = Time.timeScale * GlobalVariables.m_FixedDeltaTimeScaleFactor;        
        // With m_InternalPause set, the PauseManager is paused and then unpaused at once, leaving
        // the game unpaused when the method ends.
        GlobalVariables.m_InternalPause = true;           
        m_PauseManager.OnApplicationPause(true); 
        m_PauseManager.OnApplicationPause(false);
      
        GlobalVariables.m_ItemSelection.m_CreatedBow.GetComponent<BowAnimationEvent>().Restart();
        GlobalVariables.m_Runner.m_RiderRagdoll.CloseRagdolls();
        GlobalVariables.m_Runner.ReturnIdle();
        // The shield is reset with the level data of the first spell at that spell's current
        // level. The current level must therefore be a valid index into m_SpellLevels.
        m_PlayerMagicShield.Reset(GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[0].m_SpellLevels[GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[0].m_CurrentSpellLevel]);
        
    }
    /// <summary>
    /// Acts only when the purchase UI was opened by Resurrect. It shows the resurrect and skip
    /// buttons again, and shows the free-ad button only if MenuUI had hidden it.
    /// </summary>
    public void InAppUIClose(){
        if(GlobalVariables.m_IsResurrectClicked){
            GlobalVariables.m_IsResurrectClicked = false;            
            m_ResButtonGO.SetActive(true);
            m_ResSkipButton.SetActive(true);            
            if(GlobalVariables.m_FreeResAdButtonWasClosedByMenuUI){
                GlobalVariables.m_FreeResAdButtonWasClosedByMenuUI = false;                
                m_FreeResAdButtonGO.SetActive(true);
            }
        }
    }
    /// <summary>
    /// In mission mode, the mission is marked failed and the mission result menu opens. Otherwise
    /// the game-over menu opens. Both branches hide the resurrect buttons, turn off the main camera
    /// and end with time at normal speed and a matching fixed step.
    /// </summary>
    public void ActivateGameOverMenu(){
        if(GlobalVariables.m_MissionModeActive){
            MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].MissionFail();
            Time.timeScale = 0;
            GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.MissionResultMenu;
            if(m_PopupOpenSound != null){
                m_PopupOpenSound.PlayWithoutAnyRestriction();
            }
            m_ResButtonGO.SetActive(false);
            m_ResSkipButton.SetActive(false);
            m_MissionResultMenu.SetActive(true);
            Time.timeScale = 1f;
            Camera.main.enabled = false;
            Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;
        }
        else{
            // Setting GameOverMenu also hides the pause buttons, bars and combo indicator on the
            // next Update.
            GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.GameOverMenu;
            if( m_PopupOpenSound != null){
                m_PopupOpenSound.PlayWithoutAnyRestriction();
            }
            
            m_ResButtonGO.SetActive(false);
            m_ResSkipButton.SetActive(false);
            m_GameOverMenu.SetActive(true);
            Time.timeScale = 1f;
            Camera.main.enabled = false;
            Time.fixedDeltaTime = GlobalVariables.m_FixedDeltaTimeScaleFactor * Time.timeScale;
        }
    }
    /// <summary>
    /// Only raises the flag on the free-resurrect ad component, so any video playback happens in
    /// that component's own code.
    /// </summary>
    public void WatchIncentivizedVideoForResurrect(){
        m_FreeResAd.m_IsVideoStarting = true;
    }
}
