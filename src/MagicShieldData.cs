/*
 * Magic shield spell definition with five levels of duration, required stat value and price. The
 * constructor sets fallback texts and localization keys, calls the base getters, then builds the
 * level table from m_SpellLevelInfoText or a fallback.
 */
using UnityEngine;

public class MagicShieldData : SpellData
{
	public MagicShieldData()
	{
        m_SpellName = "Magic Shield";
        m_SpellType = GlobalVariables.SpellTypes.MagicShield;
        m_SpellInfo = "Create a magical shield that blocks any damage";
		// Starts at level 0 rather than -1 like the other spells here, and level 0 needs stat 0.
		m_CurrentSpellLevel = 0;
        m_SpellNameLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_MagicShield_SpellName;
        m_SpellInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_MagicShield_SpellInfo;
        m_SpellLevelInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_MagicShield_SpellLevelInfo;

        GetSpellName();
        GetSpellInfoText();
        GetSpellLevelInfoText();
		InitializeSpellLevels();
	}

    private void InitializeSpellLevels()
	{
		// Five indices are written, so m_LevelCount must be at least 5.
		m_SpellLevels = new SpellLevelValue[m_LevelCount];

		// level 0
        SpellLevelValue spell0 = new SpellLevelValue();
		// Durations run 12 to 20 s in steps of 2, each 4 s longer than the matching Freeze or
		// Lightning level.
		spell0.m_Duration = 12;
		// Required stat runs 0, 1, 2, 4, 6, the lowest of the five spells at each level.
		spell0.m_RequiredStatValue = 0;
        spell0.m_Price = 1;
        // #i becomes the whole-second duration, so level 0 shows 12.
        if (m_SpellLevelInfoText != string.Empty)
            spell0.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell0.m_Duration).ToString());
        else 
		    spell0.m_Info = "Duration " + (int)spell0.m_Duration + "s";
		m_SpellLevels[0] = (spell0);

		// level 1
        SpellLevelValue spell1 = new SpellLevelValue();
		spell1.m_Duration = 14;
		spell1.m_RequiredStatValue = 1;
        spell1.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell1.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell1.m_Duration).ToString());
        else 
		    spell1.m_Info = "Duration " + (int)spell1.m_Duration + "s";
		m_SpellLevels[1] = (spell1);

		// level 2
        SpellLevelValue spell2 = new SpellLevelValue();
		spell2.m_Duration = 16;
		spell2.m_RequiredStatValue = 2;
        spell2.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell2.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell2.m_Duration).ToString());
        else 
		    spell2.m_Info = "Duration " + (int)spell2.m_Duration + "s";
		m_SpellLevels[2] = (spell2);

		// level 3
        SpellLevelValue spell3 = new SpellLevelValue();
		spell3.m_Duration = 18;
		spell3.m_RequiredStatValue = 4;
        spell3.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell3.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell3.m_Duration).ToString());
        else 
		    spell3.m_Info = "Duration " + (int)spell3.m_Duration + "s";
		m_SpellLevels[3] = (spell3);

		// level 4
        SpellLevelValue spell4 = new SpellLevelValue();
		// Top level: 20 s, stat 6, price 1.
		spell4.m_Duration = 20;
		spell4.m_RequiredStatValue = 6;
        spell4.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell4.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell4.m_Duration).ToString());
        else 
		    spell4.m_Info = "Duration " + (int)spell4.m_Duration + "s";
		m_SpellLevels[4] = (spell4);
	}
}
