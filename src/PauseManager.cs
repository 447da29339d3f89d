/*
 * Freezes play when the application is suspended and, on return, runs a three-second on-screen
 * countdown before play continues. OnApplicationPause saves data and records the current state
 * when play is active, then calls PauseTheGame, which sets the Pause state and zeroes
 * Time.timeScale. On resume, a start time is stored for Update to watch, and CountDown restores
 * the earlier state and time scale once it finishes. A suspension in a menu, result or
 * resurrection-wait state sets a flag that makes that pause and the next resume do nothing.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    #region Variables
    public GameObject m_PauseMenu;
    public float m_PreviousTimeScale = 1.0f;
    private GlobalVariables.GameStates _PrevGameState;
    /// <summary>
    /// Set when a suspension should not pause the game; the next PauseTheGame(false) clears it and
    /// returns without starting a countdown.
    /// </summary>
    private bool _WasTheTwoPreviousStatePause = false;

    public GUIText m_CountDownPrefab;

    private GUIText m_CountDownObject;
    private float _CountTime = 3.0f;
    /// <summary>
    /// A value of -1 means no countdown is running; Update checks for it every frame.
    /// </summary>
    private float _CountStartTime = -1.0f;    
    private float m_CountCurrentTime;
    #endregion
    #region Methods
    void Update()
    {
        if (_CountStartTime != -1.0f)
        {
            CountDown();
        }
    }

    public void PauseTheGame(bool isPause)
    {
        if (isPause)
        {
            if (_WasTheTwoPreviousStatePause)
                return;

            GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Pause;

            // Kept so CountDown can put back the speed that was in effect before the pause.
            m_PreviousTimeScale = Time.timeScale;
            Time.timeScale = 0.0f;
        }
        else
        {
            if (_WasTheTwoPreviousStatePause)
            {
                _WasTheTwoPreviousStatePause = false;
                return;
            }
            //UnPause The Game
            if (Time.timeScale == 0.0f)
            {
                _CountStartTime = Time.realtimeSinceStartup;
                if (m_CountDownObject == null)
                {
                    m_CountDownObject = Instantiate(m_CountDownPrefab) as GUIText;
                }
            }
        }
    }

    private void CountDown()
    {
       
        m_CountCurrentTime = Time.realtimeSinceStartup;

        // With _CountTime at 3, 0.4s elapsed shows 3, 1.4s shows 2 and 2.4s shows 1; at 3s or more
        // the text is destroyed and play resumes.
        if (m_CountCurrentTime - _CountStartTime >= _CountTime)
        {
            
            _CountStartTime = -1.0f;
            Destroy(m_CountDownObject.gameObject);
            // A pause taken while waiting for resurrection resumes into Continue instead of the
            // waiting state.
            if (_PrevGameState != GlobalVariables.GameStates.WaitingResurrection)
            {
                GlobalVariables.m_CurrentGameState = _PrevGameState;
            }
            else
            {
                GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Continue;
            }
            Time.timeScale = m_PreviousTimeScale;
        }
        else if (m_CountCurrentTime - _CountStartTime >= 2.0f)
        {
            m_CountDownObject.text = (_CountTime-2.0f).ToString();
        }
        else if (m_CountCurrentTime - _CountStartTime >= 1.0f)
        {
            m_CountDownObject.text = (_CountTime - 1.0f).ToString();
        }
        else if (m_CountCurrentTime - _CountStartTime >= 0.0f)
        {
            m_CountDownObject.text = _CountTime.ToString();
        }
    }
    public void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            // Only these states count as active play, so only they record the state to return to
            // and save data.
            if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Pause &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.GameOver &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.GameOverMenu &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.WaitingResurrection &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MissionComplete &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MissionFail &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MissionResult &&
                GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MissionResultMenu)
            {
                _PrevGameState = GlobalVariables.m_CurrentGameState;
                
                _WasTheTwoPreviousStatePause = false;
                GlobalVariables.m_AppWillGoPause = true;
                DataManager.Save();
            }
            else if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.WaitingResurrection && !GlobalVariables.m_IsResurrectClicked)
            {
                // Waiting for resurrection counts as active only when m_InternalPause is set, and
                // that flag is cleared here.
                if (GlobalVariables.m_InternalPause)
                {
                    GlobalVariables.m_InternalPause = false;
                    _PrevGameState = GlobalVariables.m_CurrentGameState;
                    _WasTheTwoPreviousStatePause = false;
                    GlobalVariables.m_AppWillGoPause = true;
                    DataManager.Save();
                }
                else
                {
                    _WasTheTwoPreviousStatePause = true;
                }
            }
            else
            {
                _WasTheTwoPreviousStatePause = true;
            }

        }
        else
        {
            GlobalVariables.m_AppWillGoPause = false;
            DataManager.DeleteSavedDataFour();
        }
        
        PauseTheGame(isPause);   

    }
    #endregion
}
