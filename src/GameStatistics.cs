using UnityEngine;

/// <summary>
/// Counters of the current run. The game code writes the counters; InitializeMembers clears them
/// for a new run, and the score and kill-rate values are worked out from them.
/// </summary>
public static class GameStatistics
{
	// kills
	public static int[] m_KilledEnemies = new int[(int)EnemySubType.NumberOfSubsEnemyTypes];
	public static int KillBySwordCount;
	public static int KillByAxeCount;
	public static int KillByBowCount;
	public static int KillByFireMassCount;
	public static int KillByFireCount;
	public static int KillByTrapCount;
	public static int KillByBurningHorsemanCount;
	public static int KillByExplosion;
	public static int FrozenEnemyCount;
	public static int Behead;
	// enemies that passed the player alive
	public static int MissCount;

	// spells, indexed by SpellTypes; None is one past the last spell
	public static int[] m_UsedSpells = new int[(int)GlobalVariables.SpellTypes.None];
	public static int TakenPowerupCount;

	// damage taken
	public static int TotalDamageTakenCount;
	public static int DamageTakenFromObstacleCount;
	public static int DamageTakenFromObstacleFire;
	public static int DamageTakenFromArrowCount;
	public static int DamageTakenFromInfantryCount;
	public static int DamageTakenFromHorsemanCount;
	public static int DamageTakenFromHorseWarriorCount;
	public static int DamageTakenFromTrapCount;
	public static int DamageTakenFromFireCount;

	// combo: kills since the last damage, ended when no kill comes within m_ComboTime seconds
	public static int KillAfterDamageTaken;
	public static int m_MaxComboKill;
	public static float m_TimeAfterLastKill;
	public static float m_ComboTime = 3f;

	// run
	public static float RunDistance;
	public static float m_GameTime;
	public static bool m_NewMaxRun;
	public static bool m_NewMaxKill;

	// score
	public static int KillScore;
	public static int m_KillRate;
	public static int m_KillRateScore;
	public static int m_ScorePerKill = 10;
	public static float m_ScorePerMeter = 1f;

	public static int DistanceScore
	{
		get { return (int)System.Math.Floor(RunDistance * m_ScorePerMeter); }
	}

	public static int TotalKillInOneRun
	{
		get { return GetTotalKillInOneRun(); }
	}

	public static void InitializeMembers()
	{
		System.Array.Clear(m_KilledEnemies, 0, m_KilledEnemies.Length);
		System.Array.Clear(m_UsedSpells, 0, m_UsedSpells.Length);
		KillBySwordCount = KillByAxeCount = KillByBowCount = KillByFireMassCount = KillByFireCount = 0;
		KillByTrapCount = KillByBurningHorsemanCount = KillByExplosion = FrozenEnemyCount = Behead = MissCount = 0;
		TakenPowerupCount = TotalDamageTakenCount = DamageTakenFromObstacleCount = DamageTakenFromObstacleFire = 0;
		DamageTakenFromArrowCount = DamageTakenFromInfantryCount = DamageTakenFromHorsemanCount = 0;
		DamageTakenFromHorseWarriorCount = DamageTakenFromTrapCount = DamageTakenFromFireCount = 0;
		KillAfterDamageTaken = m_MaxComboKill = 0;
		m_TimeAfterLastKill = m_ComboTime;
		RunDistance = m_GameTime = 0f;
		m_NewMaxRun = m_NewMaxKill = false;
		KillScore = m_KillRate = m_KillRateScore = 0;
	}

	/// <summary>
	/// Called after each kill, once the combo count includes it: a kill scores more the longer the
	/// combo, and the combo record is kept.
	/// </summary>
	public static void AddNewKillScore()
	{
		KillScore += m_ScorePerKill * System.Math.Max(1, KillAfterDamageTaken);
		m_MaxComboKill = System.Math.Max(m_MaxComboKill, KillAfterDamageTaken);
	}

	public static int GetTotalKillInOneRun()
	{
		int total = 0;
		for (int i = 0; i < m_KilledEnemies.Length; i++)
		{
			total += m_KilledEnemies[i];
		}
		return total;
	}

	public static int GetTotalUsedSpellInOneRun()
	{
		int total = 0;
		for (int i = 0; i < m_UsedSpells.Length; i++)
		{
			total += m_UsedSpells[i];
		}
		return total;
	}

	/// <summary>
	/// Percent of the enemies met (killed or passed) that were killed; 0 before any.
	/// </summary>
	public static int GetCurrentKillRate()
	{
		return KillPercent(GetTotalKillInOneRun());
	}

	public static int GetCurrentKillRateByMelee()
	{
		return KillPercent(KillBySwordCount + KillByAxeCount);
	}

	private static int KillPercent(int kills)
	{
		int met = GetTotalKillInOneRun() + System.Math.Max(0, MissCount);
		return met == 0 ? 0 : Mathf.RoundToInt(kills * 100f / met);
	}

	public static void CalculateKillRate()
	{
		m_KillRate = GetCurrentKillRate();
	}

	/// <summary>
	/// The kill-rate bonus is that percent of the kill score.
	/// </summary>
	public static void CalculateKillRateScore()
	{
		m_KillRateScore = KillScore * m_KillRate / 100;
	}
}
