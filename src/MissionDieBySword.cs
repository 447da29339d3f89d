/*
 * Distance mission that fails on damage from four named sources: arrows, horsemen, horse warriors
 * and infantry. Execute reads the run distance, fails if any of those counters is above zero, and
 * otherwise completes when distance meets m_ReqDistance. SetEvent sets the global event values.
 */
using UnityEngine;

public class MissionDieBySword : MissionBase {

	public MissionDieBySword() : base() {}

	public MissionDieBySword(LocalizationManager.LocalizationKeys nameKey,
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

		// Other damage counters such as fire are not included, so fire damage alone does not fail
		// this mission.
		if(GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromHorsemanCount + 
		   GameStatistics.DamageTakenFromHorseWarriorCount + GameStatistics.DamageTakenFromInfantryCount > 0)
		{
			MissionFail();
		}
		else if(m_CurrentDistance >= m_ReqDistance)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 0;
		GlobalVariables.m_BoostObjectIndex    = 6;
	}
}
