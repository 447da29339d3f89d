/*
 * Mission that uses the frozen-enemy counter as its kill count: Execute copies
 * GameStatistics.FrozenEnemyCount into m_CurrentKill and completes once it meets m_ReqKill.
 * SetEvent sets the event and boost globals.
 */
using UnityEngine;

public class MissionEarlyWinter : MissionBase {

	public MissionEarlyWinter() : base() {}

	public MissionEarlyWinter(LocalizationManager.LocalizationKeys nameKey,
							  LocalizationManager.LocalizationKeys descriptionKey,
	                          int missionIndex, 
	                          int gemRewardValue,
	                          int coinRewardValue,
	                          MissionManager.MissionIndicatorType[] indicators,
	                          int reqKill, 
	                          int reqDistance,
	                          int reqKillRate,
	                          int reqCombo)

	: base(nameKey,
	       descriptionKey,
	       missionIndex,
	       gemRewardValue,
	       coinRewardValue,
	       indicators,
	       reqKill,
	       reqDistance,
	       reqKillRate,
	       reqCombo) {}

	public override void Execute()
	{
		m_CurrentKill = GameStatistics.FrozenEnemyCount;

		// Same logic and SetEvent values as MissionFrozenLands; e.g. 12 frozen against 12 required
		// completes.
		if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 1;
		GlobalVariables.m_BoostObjectIndex    = 3;
	}
}
