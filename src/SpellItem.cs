using UnityEngine;

/// <summary>
/// One spell on the character screen's Spells tab: name, level and info, a button that buys the
/// next level with gems and a button that selects the spell. CharacterUI fills the public fields
/// and calls PrepareUI.
/// </summary>
public class SpellItem : MonoBehaviour
{
	public UIStretch m_Strech;
	public UISprite m_ItemSprite;
	public UISprite m_SpellImage;
	public string m_DefaultSpellImage;

	public SpellData[] m_SpellSet;
	public int m_SpellIndex;
	public CharacterUI m_CharacterUI;
	public GameObject m_InAppPopUp;

	public UILabel m_SpellName;
	public UILabel m_SpellLevel;
	public UILabel m_SpellInfo;
	public UILabel m_CurrentLevelInfo;
	public UILabel m_NextLevelInfo;
	public UILabel m_Price;

	public GameObject m_BuyButton;
	public GameObject m_SelectButton;
	public GameObject m_SelectedButton;

	/// <summary>
	/// Shown with the required Magic when the player's Magic is below the current level's need.
	/// </summary>
	public GameObject m_ItemReq;
	public UILabel m_ItemReqLabel;

	public SoundFx m_BuySound;

	private SpellData m_Spell;

	public void PrepareUI()
	{
		m_Spell = m_SpellSet[m_SpellIndex];
		m_Spell.UpdateSpellLevelData();
		int level = m_Spell.m_CurrentSpellLevel;

		m_SpellImage.spriteName = m_DefaultSpellImage;
		m_SpellName.text = m_Spell.SpellName;
		m_SpellInfo.text = m_Spell.SpellInfo;
		m_SpellLevel.text = (level + 1) + "/" + m_Spell.m_LevelCount;

		m_CurrentLevelInfo.text = level == -1 ? string.Empty : LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_CurrentLevel.ToString()) + " " + m_Spell.GetSpellLevel(level).m_Info;

		// The buy button offers the next level until the last one is owned.
		bool canUpgrade = level + 1 < m_Spell.m_LevelCount;
		m_BuyButton.SetActive(canUpgrade);
		m_NextLevelInfo.text = canUpgrade ? LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.Character_Spells_NextLevel.ToString()) + " " + m_Spell.GetSpellLevel(level + 1).m_Info : string.Empty;
		m_Price.text = canUpgrade ? m_Spell.GetSpellLevel(level + 1).m_Price.ToString() : string.Empty;

		bool owned = level != -1;
		bool magicEnough = owned && GlobalVariables.m_AllData.m_PlayerData.m_Magic >= m_Spell.GetSpellLevel(level).m_RequiredStatValue;
		bool selected = owned && GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell == m_Spell.m_SpellType;

		m_SelectedButton.SetActive(selected);
		m_SelectButton.SetActive(owned && !selected && magicEnough);
		m_ItemReq.SetActive(owned && !magicEnough);
		if (owned)
			m_ItemReqLabel.text = m_Spell.GetSpellLevel(level).m_RequiredStatValue.ToString();
	}

	/// <summary>
	/// Buy button: too few gems opens the in-app popup.
	/// </summary>
	public void Buy()
	{
		if (m_Spell.Buy())
		{
			if (m_BuySound != null)
				m_BuySound.PlayWithoutAnyRestriction();
			PrepareUI();
		}
		else
		{
			m_InAppPopUp.SetActive(true);
		}
	}

	/// <summary>
	/// Select button: every spell item is refreshed so only the chosen one shows as selected.
	/// </summary>
	public void Select()
	{
		m_Spell.Use();
		foreach (SpellItem item in m_Strech.container.GetComponentsInChildren<SpellItem>())
			item.PrepareUI();
	}
}
