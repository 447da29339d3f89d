/*
 * Shared state and behaviour for missions: each subclass fills the m_Current* fields in Execute
 * from GameStatistics and calls MissionComplete or MissionFail, which pay rewards, record the
 * furthest completed index in PlayerPrefs and set the MissionManager result flags. GetRewardInfo
 * then builds the reward text from m_NewlyCompleted and that saved index, so for a mission that
 * has just been cleared it expects MissionComplete to have run first. SetEvent writes the
 * mission's event settings into GlobalVariables.
 */
using UnityEngine;

public class MissionBase
{
	public LocalizationManager.LocalizationKeys m_NameKey;
	public string m_Name;

	public LocalizationManager.LocalizationKeys m_DescriptionKey;
	public string m_Description;

	public int               m_MissionIndex;

	public int				 m_CoinRewardValue;
	public int 				 m_GemRewardValue;

	public string			 m_RewardInfo;
    
	private float            _SecondTimeRewardFactor = 0.1f;
	public bool              m_NewlyCompleted;

	public MissionManager.MissionIndicatorType[] m_Indicators;

	public int 				 m_ReqKill;
	public int 				 m_CurrentKill;

	public float 			 m_ReqDistance;
	public float 			 m_CurrentDistance;

	public int 				 m_ReqKillRate;
	public int 				 m_CurrentKillRate;

	public int 				 m_ReqCombo;
	public int 				 m_CurrentCombo;

	public bool				 m_IsMelee;

	/// <summary>
	/// Recomputed on each GetRewardInfo call that is not for a fresh completion; stays true unless
	/// the saved furthest index already covers this mission.
	/// </summary>
	private bool             m_FirstTime = true;

	public MissionBase() {}

	public MissionBase(LocalizationManager.LocalizationKeys nameKey,
					   LocalizationManager.LocalizationKeys descriptionKey,
					   int missionIndex,
					   int gemRewardValue,
					   int coinRewardValue,
					   MissionManager.MissionIndicatorType[] indicators,
					   int reqKill,
					   int reqDistance, 
					   int reqKillRate,
					   int reqCombo) {

		m_NameKey        = nameKey;
		m_DescriptionKey = descriptionKey;
		m_MissionIndex   = missionIndex;
		m_CoinRewardValue = coinRewardValue;
		m_GemRewardValue  = gemRewardValue;
		m_Indicators     = indicators;
		m_ReqKill        = reqKill;
		m_ReqDistance    = reqDistance;
		m_ReqKillRate    = reqKillRate;
		m_ReqCombo       = reqCombo;
	}

    // Name and Description properties for LocalizationManager...

    public string Name
    {
        get
        {
            // Looked up on every access, so the text follows the current language; m_Name only
            // caches the latest lookup.
            m_Name = LocalizationManager.GetLocalizedText(m_NameKey.ToString());
            return m_Name;
        }
    }

	public string Description
	{
		get
		{
			m_Description = LocalizationManager.GetLocalizedText(m_DescriptionKey.ToString());
			return m_Description;
		}
	}

	public virtual void Execute()
	{
        Debug.Log("Base");
	}
	
	public virtual void SetEvent()
	{
		// Only m_RandomEventType is reset here; the boost fields keep whatever an earlier SetEvent
		// wrote.
		GlobalVariables.m_RandomEventType   = 0;
	}

	public virtual string GetRewardInfo()
	{
		m_RewardInfo = "";
		// Checked first because MissionComplete has already saved this index, so the saved-index
		// test below would treat a just-cleared mission as a replay and leave its gems out of the
		// text.
		if(m_NewlyCompleted)
		{
			GetFirstTimeInfo();
			return m_RewardInfo;
		}
		else
		{
			m_FirstTime = true;

			if(PlayerPrefs.HasKey(MissionManager.m_LastMissionKey))
			{
				// A saved index at or above this one means it was cleared before: saved 5 and
				// index 3 gives the coins-only text, saved 2 gives coins and gems.
				if(PlayerPrefs.GetInt(MissionManager.m_LastMissionKey) >= m_MissionIndex)
				{
					m_FirstTime = false;
				}
			}

			if(m_FirstTime)
			{
				GetFirstTimeInfo();
			}
			else
			{
				GetSecondTimeInfo();
			}
			return m_RewardInfo;
		}
	}

	private void GetFirstTimeInfo()
	{
		if(m_CoinRewardValue != 0)
		{
            m_RewardInfo += GetCoinRewardValue().ToString() + " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Coin_Plural.ToString());
		}
		if(m_GemRewardValue != 0)
		{
			// The gem part always starts with " & ", so a coin reward of 0 and a gem reward of 2
			// yields " & 2 " followed by the plural gem word.
			if(m_GemRewardValue == 1)
			{
                m_RewardInfo += " & " + GetGemRewardValue().ToString() + " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Gem.ToString());
			}
			else
			{
                m_RewardInfo += " & " + GetGemRewardValue().ToString() + " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Gem_Plural.ToString());
			}
		}
	}

	private void GetSecondTimeInfo()
	{
		if(m_CoinRewardValue != 0)
		{
            m_RewardInfo += GetCoinRewardValue().ToString() + " " + LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Coin_Plural.ToString());
		}
	}

	/// <summary>
	/// Coins are granted on every completion, including replays; gems, the saved furthest
	/// index and m_NewlyCompleted depend on whether this index is new.
	/// </summary>
	public virtual void MissionComplete()
	{
        Debug.Log("From Base :  Mission Complete......");
		GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += GetCoinRewardValue();
		if(PlayerPrefs.HasKey(MissionManager.m_LastMissionKey))
		{
			// Strictly less: replaying the furthest mission or an earlier one leaves the saved
			// index alone and grants no gems.
			if(PlayerPrefs.GetInt(MissionManager.m_LastMissionKey) < m_MissionIndex)
			{
				m_NewlyCompleted = true;
				PlayerPrefs.SetInt(MissionManager.m_LastMissionKey, m_MissionIndex);
			}
			else
			{
				m_NewlyCompleted = false;
			}
		}
		else
		{
			m_NewlyCompleted = true;
			PlayerPrefs.SetInt(MissionManager.m_LastMissionKey, m_MissionIndex);
		}

		if(m_NewlyCompleted)
		{
			GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems  += GetGemRewardValue();
		}

		MissionManager.m_MissionFailed = false;
		MissionManager.m_MissionCompleted = true;
	}
	
	public virtual void MissionFail()
	{
        Debug.Log("From Base : Mission Fail.......");
		MissionManager.m_MissionFailed = true;
		MissionManager.m_MissionCompleted = false;
	}

	public virtual int GetCoinRewardValue()
	{
		return m_CoinRewardValue;
	}

	public virtual int GetGemRewardValue()
	{
		return m_GemRewardValue;
	}

	public virtual int GetKillIndicatorValue()
	{
		// Can go negative once kills exceed the requirement: 10 required and 12 done returns -2.
		return m_ReqKill - m_CurrentKill;
	}

	public virtual int GetDistanceIndicatorValue()
	{
		// The cast truncates toward zero: 100 required and 37.6 run gives 62.4, returned as 62.
		return ((int) (m_ReqDistance - m_CurrentDistance));
	}

	public virtual int GetKillRateIndicatorValue()
	{
		return m_CurrentKillRate;
	}

}
