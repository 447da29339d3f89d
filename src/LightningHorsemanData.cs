/*
 * Lightning spell definition with five levels of duration, required stat value and price. The
 * constructor sets fallback texts and localization keys, calls the base getters, then builds the
 * level table, formatting each description from m_SpellLevelInfoText or a plain fallback.
 */
using UnityEngine;

public class LightningHorsemanData : SpellData
{
	public LightningHorsemanData()
	{
        m_SpellName = "Lightning";
        m_SpellType = GlobalVariables.SpellTypes.LightningHorseman;
        m_SpellInfo = "Boosts speed, blocks damage\nand kills from close proximity";
		// -1 is one below level 0's index.
		m_CurrentSpellLevel = -1;
        m_SpellNameLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Lightning_SpellName;
        m_SpellInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Lightning_SpellInfo;
        m_SpellLevelInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Lightning_SpellLevelInfo;

        GetSpellName();
        GetSpellInfoText();
        GetSpellLevelInfoText();
		InitializeSpellLevels();
	}

    private void InitializeSpellLevels()
	{
		// Indices 0 to 4 are written, so m_LevelCount must be at least 5.
		m_SpellLevels = new SpellLevelValue[m_LevelCount];

		// level 0
        SpellLevelValue spell0 = new SpellLevelValue();
		// Durations match FreezeData's 8 to 16 s, but required stats are higher: 4, 5, 6, 8, 10.
		spell0.m_Duration = 8;
		spell0.m_RequiredStatValue = 4;
        spell0.m_Price = 1;
        // #i gets the duration truncated to int; level 0 renders with 8.
        if (m_SpellLevelInfoText != string.Empty)
            spell0.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell0.m_Duration).ToString());
        else 
		    spell0.m_Info = "Duration " + (int)spell0.m_Duration + "s";
		m_SpellLevels[0] = (spell0);

		// level 1
        SpellLevelValue spell1 = new SpellLevelValue();
		spell1.m_Duration = 10;
		spell1.m_RequiredStatValue = 5;
        spell1.m_Price = 1;
        // Same choice between template and fallback as level 0.
        if (m_SpellLevelInfoText != string.Empty)
            spell1.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell1.m_Duration).ToString());
        else 
		    spell1.m_Info = "Duration " + (int)spell1.m_Duration + "s";
		m_SpellLevels[1] = (spell1);

		// level 2
        SpellLevelValue spell2 = new SpellLevelValue();
		spell2.m_Duration = 12;
		spell2.m_RequiredStatValue = 6;
        spell2.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell2.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell2.m_Duration).ToString());
        else 
		    spell2.m_Info = "Duration " + (int)spell2.m_Duration + "s";
		m_SpellLevels[2] = (spell2);

		// level 3
        SpellLevelValue spell3 = new SpellLevelValue();
		spell3.m_Duration = 14;
		spell3.m_RequiredStatValue = 8;
        spell3.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell3.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell3.m_Duration).ToString());
        else 
		    spell3.m_Info = "Duration " + (int)spell3.m_Duration + "s";
		m_SpellLevels[3] = (spell3);

		// level 4
        SpellLevelValue spell4 = new SpellLevelValue();
		// Top level: 16 s, required stat 10, the highest of the five spells here; price 1.
		spell4.m_Duration = 16;
		spell4.m_RequiredStatValue = 10;
        spell4.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
            spell4.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell4.m_Duration).ToString());
        else 
		    spell4.m_Info = "Duration " + (int)spell4.m_Duration + "s";
		m_SpellLevels[4] = (spell4);
	}
}
