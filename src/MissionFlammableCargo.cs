/*
 * Distance mission that fails on fire damage: Execute reads the run distance, completes once it
 * meets m_ReqDistance, and otherwise fails if any fire damage has been counted. SetEvent sets the
 * global event values.
 */
using UnityEngine;

public class MissionFlammableCargo : MissionBase {

	public MissionFlammableCargo() : base() {}

	public MissionFlammableCargo(LocalizationManager.LocalizationKeys nameKey,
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

		// Distance is tested first, so reaching the required distance completes the mission even
		// if fire damage was taken earlier; the fire check applies only before that point.
		if(m_CurrentDistance >= m_ReqDistance)
		{
			MissionComplete();
		}
		else if(GameStatistics.DamageTakenFromFireCount > 0)
		{
			MissionFail();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType       = 1;
		GlobalVariables.m_BoostableObjectType   = 0;
		GlobalVariables.m_BoostObjectIndex      = 5;
	}
}
