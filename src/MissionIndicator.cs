/*
 * UI component that each frame writes one mission number into the UILabel on its own GameObject,
 * choosing kill, distance or kill-rate text by m_Indicator and reading the mission at
 * MissionManager.m_SelectedMissionIndex.
 */
using UnityEngine;

public class MissionIndicator : MonoBehaviour {

	public MissionManager.MissionIndicatorType m_Indicator;

	private UILabel _Label;
	// Use this for initialization
	void Start()
	{
		// Start runs before the first Update, so _Label is set before the setters write to it.
		_Label = transform.GetComponent<UILabel>();
	}
	void Update()
	{
		// Any other indicator type leaves the label text unchanged.
		if(m_Indicator == MissionManager.MissionIndicatorType.Kill)
		{
			SetKillIndicatorValue();
		}
		else if(m_Indicator == MissionManager.MissionIndicatorType.Run)
		{
			SetDistanceIndicatorValue();
		}
		else if(m_Indicator == MissionManager.MissionIndicatorType.KillRate)
		{
			SetKillRateIndicatorValue();
		}
	}

	private void SetKillIndicatorValue()
	{
		_Label.text = (MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_ReqKill -
		MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_CurrentKill).ToString();
	}

	private void SetDistanceIndicatorValue()
	{
		// Same truncating cast as MissionBase.GetDistanceIndicatorValue, so 62.4 remaining shows
		// as 62.
		_Label.text = ((int)(MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_ReqDistance -
		MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_CurrentDistance)).ToString();
	}

	private void SetKillRateIndicatorValue()
	{
		_Label.text = MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].m_CurrentKillRate.ToString() ;
	}
}
