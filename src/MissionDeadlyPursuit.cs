/*
 * Kill mission on the run's total kills from GameStatistics.GetTotalKillInOneRun, completing once
 * m_ReqKill is reached, with no failure branch. SetEvent sets the event and boost values for this
 * mission.
 */
using UnityEngine;

public class MissionDeadlyPursuit : MissionBase {

	public MissionDeadlyPursuit() : base() {}

	public MissionDeadlyPursuit(LocalizationManager.LocalizationKeys nameKey,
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
		m_CurrentKill = GameStatistics.GetTotalKillInOneRun();

		// Same rule as MissionAwakening; the two differ only in the boost values written by
		// SetEvent.
		if(m_CurrentKill >= m_ReqKill)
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
