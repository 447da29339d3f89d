/*
 * Axe-and-sword kill mission: the two counters are summed into m_CurrentKill on each Execute call
 * and MissionComplete runs when the sum meets m_ReqKill. SetEvent sets the shared event and boost
 * values.
 */
using UnityEngine;

public class MissionChangeTactics : MissionBase {

	public MissionChangeTactics() : base() {}

	public MissionChangeTactics(LocalizationManager.LocalizationKeys nameKey,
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
		m_CurrentKill = GameStatistics.KillByAxeCount + GameStatistics.KillBySwordCount;

		// The count is taken fresh from GameStatistics each call, so e.g. 10 axe and 5 sword kills
		// against 15 required completes on that call.
		if(m_CurrentKill >= m_ReqKill)
		{
			MissionComplete();
		}
	}

	public override void SetEvent()
	{
		GlobalVariables.m_RandomEventType     = 1;
		GlobalVariables.m_BoostableObjectType = 0;
		GlobalVariables.m_BoostObjectIndex    = 3;
	}
}
