/*
 * Melee variant of the distance-gated kill-rate check: once the run reaches m_ReqDistance, the
 * melee kill rate decides between MissionComplete and MissionFail. The constructor marks the
 * mission with m_IsMelee, which no other mission here sets.
 */
using UnityEngine;

public class MissionEradication : MissionBase {

	public MissionEradication() : base() {}

	public MissionEradication(LocalizationManager.LocalizationKeys nameKey,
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
	       reqCombo) 
	{
		m_IsMelee = true;
	}

	public override void Execute()
	{
		m_CurrentDistance = GameStatistics.RunDistance;
		// Read on each call but only compared once the distance is reached, so a low rate early in
		// the run has no effect by itself.
		m_CurrentKillRate = GameStatistics.GetCurrentKillRateByMelee();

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
		GlobalVariables.m_BoostObjectIndex      = 3;
	}
}
