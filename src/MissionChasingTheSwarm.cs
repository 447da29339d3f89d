/*
 * Combo mission with banned kill methods: Execute reads the combo statistic and fails the mission
 * if any bow, fire-mass, burning-horseman or explosion kill has been counted; otherwise it
 * completes once the combo meets m_ReqCombo. SetEvent sets the global event and boost values.
 */
using UnityEngine;

public class MissionChasingTheSwarm : MissionBase {

	public MissionChasingTheSwarm() : base() {}

	public MissionChasingTheSwarm(LocalizationManager.LocalizationKeys nameKey,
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
		m_CurrentCombo = GameStatistics.m_MaxComboKill;


		// Such a kill fails the mission; the shared counters are only read here, so other
		// missions reading GameStatistics see the same values.
		if(GameStatistics.KillByBowCount + GameStatistics.KillByFireMassCount + 
		   GameStatistics.KillByBurningHorsemanCount + GameStatistics.KillByExplosion > 0)
		{
			MissionFail();
		}
		else if(m_CurrentCombo >= m_ReqCombo)
		{
			// Reached only when all four banned counts are zero, so a combo of 8 against 5
			// required completes, while a single counted bow kill fails the mission instead.
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 0;
		GlobalVariables.m_BoostObjectIndex    = 4;
	}
}
