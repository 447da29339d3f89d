/*
 * Kill mission over four entries of GameStatistics.m_KilledEnemies, summed into m_CurrentKill on
 * each Execute call; MissionComplete runs when the sum meets m_ReqKill. SetEvent sets the global
 * event and boost values.
 */
using UnityEngine;

public class MissionEvasionAndAggression : MissionBase {

	public MissionEvasionAndAggression() : base() {}

	public MissionEvasionAndAggression(LocalizationManager.LocalizationKeys nameKey,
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
		// Indices 1, 0, 5 and 2 are counted, none of them the 3, 6 and 4 used by
		// MissionCavalryRaid; e.g. 4+3+2+1 gives 10, and a kill stored at index 3 adds nothing.
		m_CurrentKill = 	GameStatistics.m_KilledEnemies[1] + 
							GameStatistics.m_KilledEnemies[0] + 
							GameStatistics.m_KilledEnemies[5] + 
							GameStatistics.m_KilledEnemies[2];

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
