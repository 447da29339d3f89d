/*
 * Static mission state shared across the game: the mission array, the selected index and the run's
 * completed and failed flags, which Reset clears together.
 */
using UnityEngine;

public static class MissionManager
{
	public static bool m_AdAvailable;
	public static string m_LastMissionKey = "LastMission";
	public static bool m_FromGameToMision;

	public static int m_SelectedMissionIndex;

	public enum RewardType
	{
		Coin = 0,
		Gem = 1
	}

	public enum MissionIndicatorType
	{
		None = 0,
		Kill = 1,
		Run = 2,
		KillRate = 3
	}

	public static MissionBase[] m_MissionItems;

	public static bool m_MissionCompleted;
	public static bool m_MissionFailed;

	public static void Reset ()
	{
		m_MissionCompleted = false;
		m_MissionFailed = false;
		// Needs m_MissionItems assigned and m_SelectedMissionIndex inside its bounds, or this line
		// throws.
		m_MissionItems [m_SelectedMissionIndex].m_NewlyCompleted = false;
	}
}
