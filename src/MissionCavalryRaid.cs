/*
 * Kill mission over a subset of enemy kinds: Execute adds three entries of
 * GameStatistics.m_KilledEnemies and completes once their sum reaches m_ReqKill, with no failure
 * branch. SetEvent sets the global event and boost fields.
 */
using UnityEngine;

public class MissionCavalryRaid : MissionBase {

	public MissionCavalryRaid() : base() {}

	public MissionCavalryRaid(LocalizationManager.LocalizationKeys nameKey,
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
		// Entries 3, 6 and 4 are summed and kills stored at any other index do not count toward
		// this mission; e.g. 5, 2 and 1 there gives 8.
		m_CurrentKill = GameStatistics.m_KilledEnemies[3] + 
						GameStatistics.m_KilledEnemies[6] + 
						GameStatistics.m_KilledEnemies[4];

		if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 0;
		GlobalVariables.m_BoostObjectIndex    = 3;
	}
}
