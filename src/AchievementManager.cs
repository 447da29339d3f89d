using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Checks the achievements held in GlobalVariables.m_AllData, keeps the ones completed since the
/// last clear (AchievementBase.Complete pays each reward once), refills the three active slots and
/// reports states and scores. No game-service SDK is in the project, so reporting only records
/// what would be sent in m_SentReports.
/// </summary>
public class AchievementManager : MonoBehaviour
{
	/// <summary>
	/// Static so a list left pending by the game-to-missions return survives the scene change.
	/// </summary>
	private static HashSet<int> m_CompletedAchievements = new HashSet<int>();

	public static List<string> m_SentReports = new List<string>();

	/// <summary>
	/// From the main menu only the non-activatable goals (level, purchases, spell level) are
	/// checked; after a run the active achievements are checked as well, since their goals read the
	/// run's statistics.
	/// </summary>
	public void CheckAchievements(bool fromMainMenu)
	{
		AchievementData data = GlobalVariables.m_AllData.m_AchievementData;
		bool completedAny = true;

		// Repeats so that a tier revealed by a completion is checked in the same call.
		while (completedAny)
		{
			completedAny = false;
			foreach (AchievementBase achievement in data.m_Achievements.m_AllAchievements)
			{
				if (achievement == null)
					continue;
				if (achievement.m_IsActivatable && (fromMainMenu || !data.m_ActiveAchievementsSet.Contains((int)achievement.m_Type)))
					continue;
				if (achievement.Reveal() && achievement.Complete())
				{
					m_CompletedAchievements.Add((int)achievement.m_Type);
					completedAny = true;
				}
			}
			foreach (AchievementBase achievement in data.m_Achievements.m_AllAchievements)
			{
				if (achievement != null)
					achievement.Reveal();
			}
		}

		FillActiveAchievements(data);
		data.FindAchievementStates();
	}

	/// <summary>
	/// Empty or completed slots take the revealed activatable achievement with the lowest
	/// m_ProgresiveIndex; -1 marks a slot nothing can fill.
	/// </summary>
	private void FillActiveAchievements(AchievementData data)
	{
		for (int i = 0; i < data.m_ActiveAchievements.Length; i++)
		{
			int type = data.m_ActiveAchievements[i];
			if (type >= 0 && type < data.m_Achievements.m_AllAchievements.Length && !IsCompleted(data.m_Achievements.m_AllAchievements[type]))
				continue;

			AchievementBase next = null;
			foreach (AchievementBase achievement in data.m_Achievements.m_AllAchievements)
			{
				if (achievement == null || !achievement.m_IsActivatable || IsCompleted(achievement))
					continue;
				if (achievement.m_State != GlobalVariables.AchievementStates.RevealNotSended && achievement.m_State != GlobalVariables.AchievementStates.RevealSended)
					continue;
				if (System.Array.IndexOf(data.m_ActiveAchievements, (int)achievement.m_Type) != -1)
					continue;
				if (next == null || achievement.m_ProgresiveIndex < next.m_ProgresiveIndex)
					next = achievement;
			}

			data.m_ActiveAchievements[i] = next == null ? -1 : (int)next.m_Type;
			data.m_ActiveAchievementStartValues[i] = 0;
			if (next != null)
			{
				data.m_ActiveAchievementStartValues[i] = next.DetermineTheStartValue();
			}
		}

		data.m_ActiveAchievementsSet.Clear();
		foreach (int type in data.m_ActiveAchievements)
			data.m_ActiveAchievementsSet.Add(type);
	}

	private bool IsCompleted(AchievementBase achievement)
	{
		return achievement == null || achievement.m_State == GlobalVariables.AchievementStates.CompleteNotSended || achievement.m_State == GlobalVariables.AchievementStates.CompleteSended;
	}

	/// <summary>
	/// A copy, so callers may clear their list without touching the pending one.
	/// </summary>
	public HashSet<int> GetCompletedAchievementsList()
	{
		return new HashSet<int>(m_CompletedAchievements);
	}

	public void ClearCompletedAchievements()
	{
		m_CompletedAchievements.Clear();
	}

	/// <summary>
	/// Reports every reveal and completion not sent yet and marks it sent.
	/// </summary>
	public void SendAchievements()
	{
		foreach (AchievementBase achievement in GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements)
		{
			if (achievement == null)
				continue;
			string id = Application.platform == RuntimePlatform.Android ? achievement.m_AndroidId : achievement.m_Id;
			if (achievement.m_State == GlobalVariables.AchievementStates.RevealNotSended)
			{
				Report("reveal achievement " + id);
				achievement.m_State = GlobalVariables.AchievementStates.RevealSended;
			}
			else if (achievement.m_State == GlobalVariables.AchievementStates.CompleteNotSended)
			{
				Report("complete achievement " + id);
				achievement.m_State = GlobalVariables.AchievementStates.CompleteSended;
			}
		}
	}

	/// <summary>
	/// Reports the best score, kill count and distance of one run to their leaderboards.
	/// </summary>
	public void SendScores()
	{
		StatisticsData statistics = GlobalVariables.m_AllData.m_StatisticData;
		bool android = Application.platform == RuntimePlatform.Android;
		Report("score " + (android ? GlobalVariables.m_ScoreLeaderboardIdAndroid : GlobalVariables.m_ScoreLeaderboardIdIOS) + " " + statistics.m_MaxScoreInOneRun);
		Report("score " + (android ? GlobalVariables.m_KillLeaderboardIdAndroid : GlobalVariables.m_KillLeaderboardIdIOS) + " " + statistics.m_MaxKillInOneRun);
		Report("score " + (android ? GlobalVariables.m_DistanceLeaderboardIdAndroid : GlobalVariables.m_DistanceLeaderboardIdIOS) + " " + (int)statistics.m_MaxRunDistanceInOneRun);
	}

	private void Report(string line)
	{
		m_SentReports.Add(line);
		Debug.Log("AchievementManager: " + line);
	}
}
