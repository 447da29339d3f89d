using UnityEngine;

/// <summary>
/// Statistics tab of the character screen (CharacterUI.m_StatisticsItem): the lifetime totals and
/// one-run bests from StatisticsData, filled each time the tab opens.
/// </summary>
public class StatisticsItem : MonoBehaviour
{
	public UILabel m_MaxKill;
	public UILabel m_MaxDistance;
	public UILabel m_MaxBehead;
	public UILabel m_MaxKillRate;
	public UILabel m_TotalKill;
	public UILabel m_TotalDistance;
	public UILabel m_TotalBehead;
	public UILabel m_AvarageKillRate;

	void OnEnable()
	{
		StatisticsData statistics = GlobalVariables.m_AllData.m_StatisticData;

		int totalKill = 0;
		foreach (int kills in statistics.m_TotalKilledEnemies)
			totalKill += kills;

		m_MaxKill.text = statistics.m_MaxKillInOneRun.ToString();
		m_MaxDistance.text = ((int)statistics.m_MaxRunDistanceInOneRun).ToString();
		m_MaxBehead.text = statistics.m_MaxBeheadInOneRun.ToString();
		m_MaxKillRate.text = statistics.m_MaxKillRate.ToString();
		m_TotalKill.text = totalKill.ToString();
		m_TotalDistance.text = ((int)statistics.m_TotalRunDistance).ToString();
		m_TotalBehead.text = statistics.m_TotalBehead.ToString();
		m_AvarageKillRate.text = statistics.m_AvarageKillRate.ToString("0.#");
	}
}
