/*
 * Kill mission with a no-damage rule: Execute loads the run's total kills, fails if any damage has
 * been counted, and otherwise completes when kills meet m_ReqKill. SetEvent sets the mission's
 * global event and boost values.
 */
using UnityEngine;

public class MissionDangerouslyClose : MissionBase {

	public MissionDangerouslyClose() : base() {}

	public MissionDangerouslyClose(LocalizationManager.LocalizationKeys nameKey,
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

		// Checked before the kill count, so a run with 25 of 20 required kills still fails if a
		// single hit was taken.
		if(GameStatistics.TotalDamageTakenCount > 0)
		{
			MissionFail();
		}
		else if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 0;
		GlobalVariables.m_BoostObjectIndex    = 5;
	}
}
