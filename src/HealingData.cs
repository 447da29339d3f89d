/*
 * Healing spell definition whose five levels set a hit-point restore value, required stat value
 * and price instead of a duration. The constructor sets fallback texts and localization keys,
 * calls the base getters, and builds the level table last from m_SpellLevelInfoText.
 */
using UnityEngine;

public class HealingData : SpellData
{
    public HealingData()
	{
        m_SpellName = "Heal";
        m_SpellType = GlobalVariables.SpellTypes.Healing;
        m_SpellInfo = "Restore hit points";
		// Starts at -1, one below the first level index.
		m_CurrentSpellLevel = -1;
        m_SpellNameLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Heal_SpellName;
        m_SpellInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Heal_SpellInfo;
        m_SpellLevelInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Heal_SpellLevelInfo;

        GetSpellName();
        GetSpellInfoText();
        GetSpellLevelInfoText();
		InitializeSpellLevels();
	}

    private void InitializeSpellLevels()
	{
		// Five fixed writes follow, so m_LevelCount must be 5 or more.
		m_SpellLevels = new SpellLevelValue[m_LevelCount];

		// level 0
        SpellLevelValue spell0 = new SpellLevelValue();
		// Restore amount rises by 2 per level: 6, 8, 10, 12, 14.
		spell0.m_RestoreValue = 6;
		// Required stat runs 1, 2, 3, 5, 7; all prices are 1.
		spell0.m_RequiredStatValue = 1;
        spell0.m_Price = 1;
        // #i takes the restore value through its own ToString, with no int cast, unlike the
        // duration spells.
        if (m_SpellLevelInfoText != string.Empty)
            spell0.m_Info = m_SpellLevelInfoText.Replace("#i", spell0.m_RestoreValue.ToString());
        else 
		    spell0.m_Info = "" + spell0.m_RestoreValue + " HP";
		m_SpellLevels[0] = (spell0);

		// level 1
        SpellLevelValue spell1 = new SpellLevelValue();
		spell1.m_RestoreValue = 8;
		spell1.m_RequiredStatValue = 2;
        spell1.m_Price = 1;
        // Same template-or-fallback choice as level 0.
        if (m_SpellLevelInfoText != string.Empty)
            spell1.m_Info = m_SpellLevelInfoText.Replace("#i", spell1.m_RestoreValue.ToString());
        else 
		    spell1.m_Info = "" + spell1.m_RestoreValue + " HP";
		m_SpellLevels[1] = (spell1);

		// level 2
        SpellLevelValue spell2 = new SpellLevelValue();
		spell2.m_RestoreValue = 10;
		spell2.m_RequiredStatValue = 3;
        spell2.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell2.m_Info = m_SpellLevelInfoText.Replace("#i", spell2.m_RestoreValue.ToString());
        else 
		    spell2.m_Info = "" + spell2.m_RestoreValue + " HP";
		m_SpellLevels[2] = (spell2);

		// level 3
        SpellLevelValue spell3 = new SpellLevelValue();
		spell3.m_RestoreValue = 12;
		spell3.m_RequiredStatValue = 5;
        spell3.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell3.m_Info = m_SpellLevelInfoText.Replace("#i", spell3.m_RestoreValue.ToString());
        else 
		    spell3.m_Info = "" + spell3.m_RestoreValue + " HP";
		m_SpellLevels[3] = (spell3);

		// level 4
        SpellLevelValue spell4 = new SpellLevelValue();
		// Top level restores 14 and needs stat 7.
		spell4.m_RestoreValue = 14;
		spell4.m_RequiredStatValue = 7;
        spell4.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell4.m_Info = m_SpellLevelInfoText.Replace("#i", spell4.m_RestoreValue.ToString());
        else 
		    spell4.m_Info = "" + spell4.m_RestoreValue + " HP";
		m_SpellLevels[4] = (spell4);
	}
}
