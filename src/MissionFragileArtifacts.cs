/*
 * No-damage distance mission: Execute fails on any counted damage and otherwise completes when the
 * run distance meets m_ReqDistance. It matches MissionBraveManRun except for the boostable object
 * type written by SetEvent.
 */
using UnityEngine;

public class MissionFragileArtifacts : MissionBase {

	public MissionFragileArtifacts() : base() {}

	public MissionFragileArtifacts(LocalizationManager.LocalizationKeys nameKey,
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

		// Damage wins over distance: a run at 800 of 800 required with one hit taken fails rather
		// than completes.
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
		GlobalVariables.m_BoostableObjectType = 1;
		GlobalVariables.m_BoostObjectIndex    = 1;
	}
}
