/*
 * Distance-gated kill-rate mission: nothing is decided until the run distance reaches
 * m_ReqDistance, and then the current kill rate chooses between MissionComplete and MissionFail.
 * SetEvent also puts infantry into GlobalVariables.m_DamageDoubledEnemyType, which no other
 * SetEvent here sets.
 */
using UnityEngine;

public class MissionClearingTheWay : MissionBase {

	public MissionClearingTheWay() : base() {}

	public MissionClearingTheWay(LocalizationManager.LocalizationKeys nameKey,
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
		m_CurrentDistance = GameStatistics.RunDistance;
		m_CurrentKillRate = GameStatistics.GetCurrentKillRate();

		// Before the distance is reached neither outcome fires; with 500 required and a rate of 10
		// needed, a rate of 8 at distance 500 fails and 12 completes.
		if(m_CurrentDistance >= m_ReqDistance)
		{
			if(m_CurrentKillRate >= m_ReqKillRate)
			{
				MissionComplete();
			}
			else
			{
				MissionFail();
			}
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType       = 1;
		GlobalVariables.m_BoostableObjectType   = 0;
		GlobalVariables.m_DamageDoubledEnemyType = EnemySubType.Infantry;
		GlobalVariables.m_BoostObjectIndex      = 0;
	}
}
