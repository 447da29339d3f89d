/*
 * Beheading mission: Execute reads GameStatistics.Behead into m_CurrentKill, so the kill indicator
 * shows beheadings still needed, and completes when that count meets m_ReqKill. SetEvent sets the
 * event and boost values.
 */
using UnityEngine;

public class MissionClearMessage : MissionBase {

	public MissionClearMessage() : base() {}

	public MissionClearMessage(LocalizationManager.LocalizationKeys nameKey,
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
		m_CurrentKill = GameStatistics.Behead;
		// No failure branch: with m_ReqKill 5, the fifth counted beheading completes the mission.
		if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 0;
		GlobalVariables.m_BoostObjectIndex    = 0;
	}
}
