/*
 * Frozen-enemy mission: Execute treats GameStatistics.FrozenEnemyCount as the kill count and
 * completes once m_ReqKill is met, with no failure branch. SetEvent sets the event and boost
 * values.
 */
using UnityEngine;

public class MissionFrozenLands : MissionBase {

	public MissionFrozenLands() : base() {}

	public MissionFrozenLands(LocalizationManager.LocalizationKeys nameKey,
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

		// The kill indicator therefore shows frozen enemies still needed: 15 required and 9 frozen
		// displays 6.
		if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType = 1;
		GlobalVariables.m_BoostableObjectType = 1;
		GlobalVariables.m_BoostObjectIndex = 3;
	}
}
