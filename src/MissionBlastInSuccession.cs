/*
 * Mission judged on the combo statistic: Execute copies GameStatistics.m_MaxComboKill into
 * m_CurrentCombo and completes once it meets m_ReqCombo; SetEvent sets the global event and boost
 * values.
 */
using UnityEngine;

public class MissionBlastInSuccession : MissionBase {

	public MissionBlastInSuccession() : base() {}

	public MissionBlastInSuccession(LocalizationManager.LocalizationKeys nameKey,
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
		// There is no failure branch; the mission stays open until the value read here reaches
		// m_ReqCombo, e.g. 6 meets a requirement of 6.
		m_CurrentCombo = GameStatistics.m_MaxComboKill;

		if(m_CurrentCombo >= m_ReqCombo)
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
