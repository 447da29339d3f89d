/*
 * Pure distance mission: Execute copies the run distance into m_CurrentDistance and completes when
 * it passes m_ReqDistance, with no failure branch. SetEvent sets the event and boost globals.
 */
using UnityEngine;

public class MissionFarFromHome : MissionBase {

	public MissionFarFromHome() : base() {}

	public MissionFarFromHome(LocalizationManager.LocalizationKeys nameKey,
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

		// Strictly greater: with 1000 required, a distance of exactly 1000 does not complete,
		// while 1000.5 does.
		if(m_CurrentDistance > m_ReqDistance)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType = 1;
		GlobalVariables.m_BoostableObjectType = 1;
		GlobalVariables.m_BoostObjectIndex = 1;
	}
}
