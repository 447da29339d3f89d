/*
 * Distance mission with a no-damage rule: Execute reads the run distance, fails the mission as
 * soon as any damage has been counted, and otherwise completes once the distance reaches
 * m_ReqDistance. SetEvent sets the mission's global event values.
 */
using UnityEngine;

public class MissionBraveManRun : MissionBase {

	public MissionBraveManRun() : base() {}

	public MissionBraveManRun(LocalizationManager.LocalizationKeys nameKey,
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

		// Damage is checked before distance, so one hit fails the mission even on the call where
		// the required distance is reached.
		if(GameStatistics.TotalDamageTakenCount > 0)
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
		GlobalVariables.m_BoostObjectIndex    = 1;
	}
}
