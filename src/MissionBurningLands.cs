/*
 * Fire-kill mission: Execute sums the fire and fire-mass kill counters into m_CurrentKill and
 * completes through MissionComplete when the sum meets m_ReqKill. SetEvent stores the event and
 * boost settings in GlobalVariables.
 */
using UnityEngine;

public class MissionBurningLands : MissionBase {

	public MissionBurningLands() : base() {}

	public MissionBurningLands(LocalizationManager.LocalizationKeys nameKey,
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
		// Same two counters as MissionArsonist, added in the other order; e.g. 9 plus 6 gives 15
		// against the requirement.
		m_CurrentKill = GameStatistics.KillByFireCount + GameStatistics.KillByFireMassCount;

		if(m_CurrentKill >= m_ReqKill)
		{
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
