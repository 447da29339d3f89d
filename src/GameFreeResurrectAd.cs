/*
 * Offers one free resurrection per run in exchange for a reward ad. Once the state, availability
 * and chance checks pass, Execute runs every frame. It shows the resurrect button only for a
 * first-time resurrection, opens the ad when m_IsVideoStarting is set, grants a gem on completion,
 * and calls MenuUI.Resurrect when the ad is hidden after completing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFreeResurrectAd : AdBase
{
    #region Variables
    
    public MenuUI m_MenuUI;
    public GameObject m_FreeResurrectButton;

    private bool _Executing;

    private bool _ResurrectAdShowed;
    private bool _AdComplete;

    public bool m_IsVideoStarting;

    #endregion

    public override void Update()
    {
        // Restart or a return to the main menu resets the offer, including the global first-time
        // flag.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
        {
            Reset();
        }

        if (!StateCheck())
        {
            m_FreeResurrectButton.SetActive(false);
        }

        if (!_Executing)
        {
            if (StateCheck() && ConditionCheck() && ChangeCheck())
            {
                _Executing = true;
                Execute();
            }
        }
        else if (_Executing)
        {
            Execute();
        }
    }

    public void Execute()
    {
        // The button is not reopened once MenuUI has closed it, and it stays hidden after the ad
        // has been shown this run.
        if(!m_FreeResurrectButton.activeSelf && !GlobalVariables.m_FreeResAdButtonWasClosedByMenuUI)
        {
            if (StateCheck())
            {
                if (GlobalVariables.m_IsFirstTimeResurrect)
                {
                    if (!_ResurrectAdShowed)
                    {
                        m_FreeResurrectButton.SetActive(true);
                    }
                }
            }
        }

        if (m_FreeResurrectButton.activeSelf)
        {
            if(!GlobalVariables.m_IsFirstTimeResurrect || _ResurrectAdShowed)
            {
                m_FreeResurrectButton.SetActive(false);
            }
        }

        if (m_IsVideoStarting)
        {
            m_IsVideoStarting = false;
            // Marked before Show, so the button-hiding block above hides the button on later
            // frames.
            _ResurrectAdShowed = true;
            Show();
        }

        if (GlobalVariables.m_IncentivizedAdComplete)
        {
            GlobalVariables.m_IncentivizedAdComplete = false;
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems += 1;
            _AdComplete = true;
        }

        if (GlobalVariables.m_IncentivizedAdHide)
        {
            // Resurrects only if the completion arrived; a hide without it simply ends the offer.
            if (_AdComplete)
            {
                _AdComplete = false;
                m_MenuUI.Resurrect();
            }

            GlobalVariables.m_IncentivizedAdHide = false;
            _Executing = false;
            m_FreeResurrectButton.SetActive(false);
        }
    }

    private void Reset()
    {
        m_IsVideoStarting = false;
        _Executing = false;
        m_FreeResurrectButton.SetActive(false);
        _ResurrectAdShowed = false;
        // Resetting this global makes the next run eligible for the free resurrection again.
        GlobalVariables.m_IsFirstTimeResurrect = true;
        _AdComplete = false;
    }
}
