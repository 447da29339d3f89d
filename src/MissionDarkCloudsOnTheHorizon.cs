/*
 * Mission counting burning-horseman kills: Execute copies that counter into m_CurrentKill and
 * completes once it reaches m_ReqKill, without any failure branch. SetEvent writes the event and
 * boost settings into GlobalVariables.
 */
using UnityEngine;

public class MissionDarkCloudsOnTheHorizon : MissionBase {

	public MissionDarkCloudsOnTheHorizon() : base() {}

	public MissionDarkCloudsOnTheHorizon(LocalizationManager.LocalizationKeys nameKey,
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
		// The same counter is one of the failing counts in MissionChasingTheSwarm; here it is the
		// goal, e.g. 7 against 7 required completes.
		m_CurrentKill = GameStatistics.KillByBurningHorsemanCount;

		if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 1;
		GlobalVariables.m_BoostObjectIndex    = 4;
	}
}
