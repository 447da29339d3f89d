/*
 * Mission scored on fire kills: Execute adds the two fire-related kill counters and hands over to
 * MissionBase.MissionComplete when the sum meets m_ReqKill; SetEvent sets the shared event and
 * boost values.
 */
using UnityEngine;

public class MissionArsonist : MissionBase {

	public MissionArsonist() : base() {}

	public MissionArsonist(LocalizationManager.LocalizationKeys nameKey,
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
		m_CurrentKill = 	GameStatistics.KillByFireMassCount + 
							GameStatistics.KillByFireCount;

		if(m_CurrentKill >= m_ReqKill)
		{
			// Reaching the requirement exactly is enough: with m_ReqKill 20, 12 fire-mass plus 8
			// fire kills completes.
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType = 1;
		GlobalVariables.m_BoostableObjectType = 1;
		GlobalVariables.m_BoostObjectIndex = 2;
	}
}
