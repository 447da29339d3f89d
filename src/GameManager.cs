using UnityEngine;
using System.Collections;

/// <summary>
/// Run flow of the Game scene: starts the intro on load, feeds the run's statistics, ends the run
/// when the rider dies or the selected mission is decided, and credits coins, score and records
/// to the player once per run.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int m_EarnedCoin;
	public int m_ScorePerCoin = 10;
	public float m_DeathWaitTime = 2f;
	public ItemSelection m_ItemSelection;
	public Transform m_RiderNode;

	private bool _IsCoinCredited;
	private bool _IsRunCredited;
	private float _LastPlayerDistance;
	private MenuUI _MenuUI;
	private UILabel _DistanceLabel;
	private UILabel _KillLabel;

	void Awake()
	{
		GlobalVariables.m_SceneType = GlobalVariables.SceneTypes.Game;
		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.StartAnimation;
		// The scene's own item selection builds the equipped rider, as MainMenuManager's does in the menu; outside the
		// menu ItemSelection waits for this call.
		GlobalVariables.m_ItemSelection = m_ItemSelection;
		m_ItemSelection.CreateRider();
		// The created rider rides with the player, so its weapons and bow are where the player is.
		m_ItemSelection.m_CreatedHorse.parent = m_RiderNode;
		m_ItemSelection.m_CreatedHorse.localPosition = Vector3.zero;
		m_ItemSelection.m_CreatedHorse.localRotation = Quaternion.identity;
	}

	void Start()
	{
		_MenuUI = (MenuUI)FindObjectOfType(typeof(MenuUI));
	}

	void Update()
	{
		GlobalVariables.GameStates state = GlobalVariables.m_CurrentGameState;
		PlayerController player = GlobalVariables.m_PlayerController;

		// Every run, the first and each restart, begins in StartAnimation.
		if (state == GlobalVariables.GameStates.StartAnimation)
		{
			_IsCoinCredited = false;
			_IsRunCredited = false;
		}

		if (player != null)
		{
			if (state == GlobalVariables.GameStates.Continue || state == GlobalVariables.GameStates.Tutorial)
			{
				GameStatistics.RunDistance += player.m_DistanceTravelled - _LastPlayerDistance;
			}
			_LastPlayerDistance = player.m_DistanceTravelled;
		}

		if (state != GlobalVariables.GameStates.Continue && state != GlobalVariables.GameStates.Tutorial)
		{
			return;
		}

		GameStatistics.m_GameTime += Time.deltaTime;
		GameStatistics.m_TimeAfterLastKill += Time.deltaTime;
		if (GameStatistics.m_TimeAfterLastKill > GameStatistics.m_ComboTime)
		{
			GameStatistics.KillAfterDamageTaken = 0;
		}

		StatisticsData records = GlobalVariables.m_AllData.m_StatisticData;
		GameStatistics.m_NewMaxRun = records.m_MaxRunDistanceInOneRun > 0f && GameStatistics.RunDistance > records.m_MaxRunDistanceInOneRun;
		GameStatistics.m_NewMaxKill = records.m_MaxKillInOneRun > 0 && GameStatistics.GetTotalKillInOneRun() > records.m_MaxKillInOneRun;

		SetHudLabels();

		if (state != GlobalVariables.GameStates.Continue)
		{
			return;
		}

		if (GlobalVariables.m_Runner.Health <= 0)
		{
			GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.PlayerDeath;
			GlobalVariables.m_Runner.m_RiderRagdoll.OpenRiderRagdoll();
			GlobalVariables.m_Runner.m_RiderRagdoll.OpenHorseRagdoll();
			StartCoroutine(GameOverAfterDeath());
			return;
		}

		if (GlobalVariables.m_MissionModeActive)
		{
			MissionManager.m_MissionItems[MissionManager.m_SelectedMissionIndex].Execute();

			if (MissionManager.m_MissionCompleted)
			{
				GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.MissionComplete;
			}
			else if (MissionManager.m_MissionFailed)
			{
				GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.MissionFail;
			}
		}
	}

	/// <summary>
	/// The ragdolls fall for a while before MenuUI offers resurrection.
	/// </summary>
	IEnumerator GameOverAfterDeath()
	{
		yield return new WaitForSeconds(m_DeathWaitTime);

		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.PlayerDeath)
		{
			GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.GameOver;
		}
	}

	/// <summary>
	/// The HUD's distance and kill indicators are shown only in play, so their labels are looked up
	/// once they are active.
	/// </summary>
	private void SetHudLabels()
	{
		if (_MenuUI == null)
		{
			return;
		}
		if (_DistanceLabel == null)
		{
			_DistanceLabel = _MenuUI.m_DistanceIndicator.GetComponentInChildren<UILabel>();
		}
		if (_KillLabel == null)
		{
			_KillLabel = _MenuUI.m_KillIndicator.GetComponentInChildren<UILabel>();
		}
		if (_DistanceLabel != null)
		{
			_DistanceLabel.text = Mathf.RoundToInt(GameStatistics.RunDistance).ToString();
		}
		if (_KillLabel != null)
		{
			_KillLabel.text = GameStatistics.GetTotalKillInOneRun().ToString();
		}
	}

	/// <summary>
	/// One coin per m_ScorePerCoin points of the run's score, doubled with the CoinDoubler
	/// purchase. The coins are given to the player the first time only.
	/// </summary>
	public void CalculateEarnedCoin()
	{
		m_EarnedCoin = (GameStatistics.KillScore + GameStatistics.DistanceScore + GameStatistics.m_KillRateScore) / m_ScorePerCoin;

		if (PlayerPrefs.GetInt(GlobalVariables.InAppItemType.CoinDoubler.ToString(), 0) == 1)
		{
			m_EarnedCoin *= 2;
		}

		if (!_IsCoinCredited)
		{
			_IsCoinCredited = true;
			GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += m_EarnedCoin;
		}
	}

	/// <summary>
	/// Adds the run to the lifetime statistics the first time, then checks the level against the
	/// new total score. Called again on leaving, it only repeats the level check.
	/// </summary>
	public bool CheckLeveUp()
	{
		if (!_IsRunCredited)
		{
			_IsRunCredited = true;
			AddRunToStatistics();
		}

		return GlobalVariables.m_AllData.m_PlayerData.CheckLevelUp();
	}

	private void AddRunToStatistics()
	{
		StatisticsData sd = GlobalVariables.m_AllData.m_StatisticData;
		int score = GameStatistics.KillScore + GameStatistics.DistanceScore + GameStatistics.m_KillRateScore;
		int kills = GameStatistics.GetTotalKillInOneRun();

		sd.m_TotalScore += score;
		sd.m_MaxScoreInOneRun = System.Math.Max(sd.m_MaxScoreInOneRun, score);
		sd.m_TotalRunDistance += GameStatistics.RunDistance;
		sd.m_MaxRunDistanceInOneRun = System.Math.Max(sd.m_MaxRunDistanceInOneRun, GameStatistics.RunDistance);
		sd.m_MaxKillInOneRun = System.Math.Max(sd.m_MaxKillInOneRun, kills);
		sd.m_MaxComboInOneRun = System.Math.Max(sd.m_MaxComboInOneRun, GameStatistics.m_MaxComboKill);
		sd.m_TotalBehead += GameStatistics.Behead;
		sd.m_MaxBeheadInOneRun = System.Math.Max(sd.m_MaxBeheadInOneRun, GameStatistics.Behead);
		sd.m_TotalKillBySword += GameStatistics.KillBySwordCount;
		sd.m_TotalKillByAxe += GameStatistics.KillByAxeCount;
		sd.m_TotalKillByBow += GameStatistics.KillByBowCount;
		sd.m_TotalKillByFire += GameStatistics.KillByFireCount;
		sd.m_TotalKillByTrap += GameStatistics.KillByTrapCount;
		sd.m_TotalKillByFireMass += GameStatistics.KillByFireMassCount;
		sd.m_TotalKillByLightingHorseman += GameStatistics.KillByBurningHorsemanCount;
		sd.m_TotalFrozenEnemy += GameStatistics.FrozenEnemyCount;
		sd.m_TotalMiss += System.Math.Max(0, GameStatistics.MissCount);
		sd.m_MaxKillRate = System.Math.Max(sd.m_MaxKillRate, GameStatistics.m_KillRate);
		sd.m_SessionCount++;
		sd.m_AvarageKillRate += (GameStatistics.m_KillRate - sd.m_AvarageKillRate) / sd.m_SessionCount;
	}
}
