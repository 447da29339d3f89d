/*
 * Holds one spell's shop and combat data: a table of per-level values, the level the player owns
 * and localized text. Buy raises the owned level by one and charges gems for the new level. Use
 * makes the spell current only when a level is owned and the player's Magic meets that level's
 * requirement. The SpellName and SpellInfo getters reload localized text on every read.
 * UpdateSpellLevelData rebuilds each level's info from a template.
 */
using System;

public class SpellData
{
	public string m_SpellName;
	public GlobalVariables.SpellTypes m_SpellType;
	/// <summary>
	/// Use treats -1 as no level owned. Buy raises the level one step at a time, up to m_LevelCount
	/// - 1.
	/// </summary>
	public int m_CurrentSpellLevel;
	/// <summary>
	/// Buy and GetSpellLevel both cap indexes against this count.
	/// </summary>
	public int m_LevelCount = 5;
	public string m_SpellInfo;

	public SpellLevelValue[] m_SpellLevels;

	public LocalizationManager.LocalizationKeys m_SpellNameLocalizationKey;
	public LocalizationManager.LocalizationKeys m_SpellInfoLocalizationKey;
	public LocalizationManager.LocalizationKeys m_SpellLevelInfoLocalizationKey;

	public string m_SpellLevelInfoText;

	private int _LevelInfoValue;

	/// <summary>
	/// Matches the literal backslash-n pair in localized text, not a newline character.
	/// </summary>
	private string[] separator = { "\\n" };

	private string[] splittedInfo;

	private string[] splittedLevelInfo;

	public string SpellName
	{
		get
		{
			GetSpellName();
			return m_SpellName;
		}
	}

	public string SpellInfo
	{
		get
		{
			GetSpellInfoText();
			return m_SpellInfo;
		}
	}

	/// <summary>
	/// Indexes at or above m_LevelCount clamp to the top level; with 5 levels, index 7 returns
	/// entry 4.
	/// </summary>
	public SpellLevelValue GetSpellLevel(int spellLevelIndex)
	{
		if (spellLevelIndex < m_LevelCount)
		{
			return m_SpellLevels[spellLevelIndex];
		}
		return m_SpellLevels[m_LevelCount - 1];
	}

	public virtual void Use()
	{
		// If level 2 requires Magic 6, a player with Magic 5 is refused and the current spell
		// stays unchanged.
		if (m_CurrentSpellLevel != -1 && GlobalVariables.m_AllData.m_PlayerData.m_Magic >= m_SpellLevels[m_CurrentSpellLevel].m_RequiredStatValue)
		{
			GlobalVariables.m_AllData.m_PlayerData.m_CurrentSpell = m_SpellType;
			GlobalVariables.m_SelectedSpellData = this;
		}
	}

	public virtual bool Buy()
	{
		// Trace at level 1 with 5 levels: 2 < 5 passes, and the gems must cover entry 2's price.
		// The level is raised first, so the deduction reads that same entry. At level 4, 5 < 5
		// fails and nothing is charged.
		if (m_CurrentSpellLevel + 1 < m_LevelCount && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems >= m_SpellLevels[m_CurrentSpellLevel + 1].m_Price)
		{
			m_CurrentSpellLevel++;
			GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems -= m_SpellLevels[m_CurrentSpellLevel].m_Price;
			return true;
		}
		return false;
	}

	public virtual void GetSpellName()
	{
		// Without the key, m_SpellName keeps its previous value.
		if (LocalizationManager.TextDataHasKey(m_SpellNameLocalizationKey.ToString()))
		{
			m_SpellName = LocalizationManager.GetTextValue(m_SpellNameLocalizationKey.ToString());
		}
	}

	public virtual void GetSpellInfoText()
	{
		if (LocalizationManager.TextDataHasKey(m_SpellInfoLocalizationKey.ToString()))
		{
			m_SpellInfo = LocalizationManager.GetTextValue(m_SpellInfoLocalizationKey.ToString());
		}
		// This runs even when no localized text was found, so m_SpellInfo must already be
		// non-null. The pieces are rejoined with real line breaks.
		splittedInfo = m_SpellInfo.Split(separator, StringSplitOptions.None);
		if (splittedInfo.Length > 1)
		{
			m_SpellInfo = string.Empty;
			for (int i = 0; i < splittedInfo.Length; i++)
			{
				if (i == 0)
				{
					m_SpellInfo += splittedInfo[i];
				}
				else
				{
					m_SpellInfo = m_SpellInfo + "\n" + splittedInfo[i];
				}
			}
		}
	}

	public virtual void GetSpellLevelInfoText()
	{
		if (LocalizationManager.TextDataHasKey(m_SpellLevelInfoLocalizationKey.ToString()))
		{
			m_SpellLevelInfoText = LocalizationManager.GetTextValue(m_SpellLevelInfoLocalizationKey.ToString());
		}
		else
		{
			// An empty template keeps the Replace calls in UpdateSpellLevelData from running on
			// null.
			m_SpellLevelInfoText = string.Empty;
		}
	}

	/// <summary>
	/// Call this after m_SpellLevels is filled; it rewrites m_Info on every level object in place.
	/// </summary>
	public void UpdateSpellLevelData()
	{
		GetSpellLevelInfoText();
		SpellLevelValue[] spellLevels = m_SpellLevels;
		foreach (SpellLevelValue spellLevelValue in spellLevels)
		{
			// These three spells show the duration cut to a whole number, so 4.8 shows as 4.
			if (m_SpellType == GlobalVariables.SpellTypes.MagicShield || m_SpellType == GlobalVariables.SpellTypes.LightningHorseman || m_SpellType == GlobalVariables.SpellTypes.Freeze)
			{
				spellLevelValue.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spellLevelValue.m_Duration).ToString());
			}
			else if (m_SpellType == GlobalVariables.SpellTypes.Healing)
			{
				spellLevelValue.m_Info = m_SpellLevelInfoText.Replace("#i", spellLevelValue.m_RestoreValue.ToString());
			}
			else if (m_SpellType == GlobalVariables.SpellTypes.FireMass)
			{
				spellLevelValue.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spellLevelValue.m_Duration).ToString());
				spellLevelValue.m_Info = spellLevelValue.m_Info.Replace("#f", ((int)spellLevelValue.m_Radius).ToString());
				splittedLevelInfo = spellLevelValue.m_Info.Split(separator, StringSplitOptions.None);
				if (splittedLevelInfo.Length > 1)
				{
					spellLevelValue.m_Info = string.Empty;
					for (int j = 0; j < splittedLevelInfo.Length; j++)
					{
						if (j == 0)
						{
							spellLevelValue.m_Info += splittedLevelInfo[j];
						}
						else
						{
							spellLevelValue.m_Info = spellLevelValue.m_Info + "\n" + splittedLevelInfo[j];
						}
					}
				}
			}
		}
	}
}
