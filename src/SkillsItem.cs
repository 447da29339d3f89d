using UnityEngine;

/// <summary>
/// Skills tab of the character screen (CharacterUI.m_SkillsItem): the player's level, score and
/// stats, with one button per stat that spends a gem through PlayerData.UpgrageStat.
/// </summary>
public class SkillsItem : MonoBehaviour
{
	public UILabel m_LevelLabel;
	public UILabel m_ScoreLabel;
	public UILabel m_HealthLabel;
	public UILabel m_StrengthLabel;
	public UILabel m_MagicLabel;

	public UIButton m_HealthButton;
	public UIButton m_StrengthButton;
	public UIButton m_MagicButton;

	/// <summary>
	/// Opened when there is no gem to spend.
	/// </summary>
	public GameObject m_InAppPopUp;

	public SoundFx m_UpgradeSound;

	void OnEnable()
	{
		Refresh();
	}

	private void Refresh()
	{
		PlayerData player = GlobalVariables.m_AllData.m_PlayerData;
		player.CalculateNextLevelScore();

		m_LevelLabel.text = player.m_Level.ToString();
		m_ScoreLabel.text = GlobalVariables.m_AllData.m_StatisticData.m_TotalScore + " / " + player.m_NextLevelScore;
		m_HealthLabel.text = player.m_Health + " / " + player.m_HealthLimit;
		m_StrengthLabel.text = player.m_Strength + " / " + player.m_StrengthLimit;
		m_MagicLabel.text = player.m_Magic + " / " + player.m_MagicLimit;

		// UpgrageStat takes a gem even for a stat at its limit, so those buttons are disabled.
		m_HealthButton.isEnabled = player.m_Health < player.m_HealthLimit;
		m_StrengthButton.isEnabled = player.m_Strength < player.m_StrengthLimit;
		m_MagicButton.isEnabled = player.m_Magic < player.m_MagicLimit;
	}

	public void UpgradeHealth()
	{
		Upgrade(GlobalVariables.PlayerStats.Health);
	}

	public void UpgradeStrength()
	{
		Upgrade(GlobalVariables.PlayerStats.Strength);
	}

	public void UpgradeMagic()
	{
		Upgrade(GlobalVariables.PlayerStats.Magic);
	}

	private void Upgrade(GlobalVariables.PlayerStats stat)
	{
		if (GlobalVariables.m_AllData.m_PlayerData.UpgrageStat(stat))
		{
			if (m_UpgradeSound != null)
				m_UpgradeSound.PlayWithoutAnyRestriction();
		}
		else
		{
			m_InAppPopUp.SetActive(true);
		}
		Refresh();
	}
}
