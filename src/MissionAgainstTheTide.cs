/*
 * Mission that counts sword and axe kills together against the kill requirement and completes once
 * the total reaches it; SetEvent writes the event and boost settings this mission puts into
 * GlobalVariables.
 */
using UnityEngine;

public class MissionAgainstTheTide : MissionBase {

	public MissionAgainstTheTide() : base() {}

	public MissionAgainstTheTide(LocalizationManager.LocalizationKeys nameKey,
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
		// Overwritten from the statistics on every call rather than added to, so e.g. 4 sword plus
		// 3 axe kills gives 7 whatever earlier calls saw.
		m_CurrentKill = GameStatistics.KillBySwordCount + GameStatistics.KillByAxeCount;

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
