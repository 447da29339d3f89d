/*
 * Offers to double a round's coins in exchange for watching a reward ad. Each frame, Update checks
 * the game state, the ad's availability and cooldown, and the chance roll. Once these pass, it
 * waits _WaitTime seconds and then calls Execute every frame. Execute shows the coin doubler
 * alert, plays the ad when m_IsVideoStarting is set, and reacts to the completion and hide flags
 * that the reward ad listener raises in GlobalVariables. _StartCoroutine stays true until the
 * Restart game state resets it, so the offer is made once per round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameCoinDoublerAd : AdBase
{
    #region Variables

    public GameManager m_GameManager;
    public GameOverMenu m_GameOverMenu;
    public MissionResultMenu m_MissionResultMenu;
    public GameObject m_LevelUpPopUpContainer;

    private bool _Executing;
    private bool _StartCoroutine;
    private float _WaitTime = 1f;

    public bool m_IsVideoStarting;
    /// <summary>
    /// Public. Execute returns early while this is true, and Reset clears it.
    /// </summary>
    public bool m_IsRefused;

    #endregion

    public override void Update()
    {
        // Runs every frame while the game state is Restart, so all flags stay cleared until the
        // state changes.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
        {
            Reset();
        }

        if (!_StartCoroutine)
        {
            if (!_Executing)
            {
                // The checks short-circuit, so the chance roll happens only on frames where both
                // the state and the ad conditions pass.
                if (StateCheck() && ConditionCheck() && ChangeCheck())
                {
                    // Set at once so that later frames do not schedule another delay while this
                    // one is waiting.
                    _StartCoroutine = true;
                    StartCoroutine("StartExecute");
                }
            }
        }

        if (_Executing)
        {
            Execute();
        }
    }

    #region Coroutine Functions

    /// <summary>
    /// After the delay, Update keeps calling Execute every frame.
    /// </summary>
    private IEnumerator StartExecute()
    {
        yield return new WaitForSeconds(_WaitTime);
        _Executing = true;
        Execute();
    }

    #endregion

    private void Execute()
    {
        // While the level-up pop-up is open or the offer is refused, the alert is not shown and ad
        // flags are left unhandled.
        if (m_LevelUpPopUpContainer.activeSelf || m_IsRefused)
        {
            return;
        }

        if (!AlertUI.Instance.gameObject.activeSelf)
        {
            AlertUI.Instance.m_AlertType = AlertTypes.CoinDoubler;
            AlertUI.Instance.gameObject.SetActive(true);
        }

        if (m_IsVideoStarting)
        {
            // One-shot request, cleared before Show so the ad opens only once.
            m_IsVideoStarting = false;
            Show();
        }

        // Checked before the hide flag, so a completion and a hide that arrive in the same frame
        // still grant the reward.
        if (GlobalVariables.m_IncentivizedAdComplete)
        {
            GlobalVariables.m_IncentivizedAdComplete = false;
            GetReward();
        }

        // The hide event ends the offer; a new one can be triggered after a restart.
        if (GlobalVariables.m_IncentivizedAdHide)
        {
            GlobalVariables.m_IncentivizedAdHide = false;
            _Executing = false;
            m_IsRefused = false;
            AlertUI.Instance.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The label shows double the round total, so this adds one more copy of that total. For
    /// example, 50 earned coins plus a completed mission worth 100 add 150 to the inventory, and
    /// ChangeRewardText shows 300.
    /// </summary>
    private void GetReward()
    {
        if (GlobalVariables.m_MissionModeActive)
        {
            if (MissionManager.m_MissionCompleted)
            {
                GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].GetCoinRewardValue();
            }
        }

        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += m_GameManager.m_EarnedCoin;

        if (GlobalVariables.m_MissionModeActive)
        {
            m_MissionResultMenu.m_LbCoinValue.text = ChangeRewardText();
        }
        else
        {
            m_GameOverMenu.m_LbCoinValue.text = ChangeRewardText();
        }
    }

    /// <summary>
    /// Builds the label from the same sum GetReward uses, doubled, followed by the localized plural
    /// word for coins.
    /// </summary>
    private string ChangeRewardText()
    {
        string rewardText = string.Empty;
        int coinValue = m_GameManager.m_EarnedCoin;

        if (GlobalVariables.m_MissionModeActive)
        {
            if (MissionManager.m_MissionCompleted)
            {
                coinValue += MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].GetCoinRewardValue();
            }
        }

        int value = coinValue * 2;

        rewardText = value.ToString();
        rewardText += " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Coin_Plural.ToString());

        // Gem rewards, granted on a mission's first completion only, are listed using singular or
        // plural wording, and a gem value of 0 adds nothing.
        if (MissionManager.m_MissionCompleted && MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_NewlyCompleted)
        {
            if (MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_GemRewardValue == 1)
            {
                rewardText += " / " + MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_GemRewardValue.ToString() + " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Gem.ToString());
            }
            else if (MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_GemRewardValue > 1)
            {
                rewardText += " / " + MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_GemRewardValue.ToString() + " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Gem_Plural.ToString());
            }
        }

        return rewardText;
    }

    private void Reset()
    {
        m_IsVideoStarting = false;
        _Executing = false;
        _StartCoroutine = false;
        m_IsRefused = false;

        // Stops the delay coroutine; _StartCoroutine is cleared above.
        OnDestroy();
    }

    private void OnDestroy()
    {
        StopCoroutine("StartExecute");
    }
}
