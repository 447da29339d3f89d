/*
 * Fireball spell definition with five levels of duration, radius, required stat value and price.
 * The constructor sets fallback English texts and localization keys, calls the base getters, then
 * builds the level table last; InitializeSpellLevels reads m_SpellLevelInfoText to format each
 * level's description.
 */
using UnityEngine;

public class FireMassData : SpellData
{
	public FireMassData()
	{
        m_SpellName = "Fireball";
        m_SpellType = GlobalVariables.SpellTypes.FireMass;
        m_SpellInfo = "Throws a rolling ball of fire \nthat kills all enemies it hits";
		// -1 is one below the first index of m_SpellLevels; MagicShieldData starts at 0 instead.
		m_CurrentSpellLevel = -1;
        m_SpellNameLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Fireball_SpellName;
        m_SpellInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Fireball_SpellInfo;
        m_SpellLevelInfoLocalizationKey = LocalizationManager.LocalizationKeys.Character_Spells_Fireball_SpellLevelInfo;

        // The getters run before InitializeSpellLevels, which is the only step here that reads
        // m_SpellLevelInfoText.
        GetSpellName();
        GetSpellInfoText();
        GetSpellLevelInfoText();
		InitializeSpellLevels();
	}

    private void InitializeSpellLevels()
	{
		// Five slots are written below, so m_LevelCount from the base class must be at least 5 or
		// the writes throw IndexOutOfRangeException.
		m_SpellLevels = new SpellLevelValue[m_LevelCount];

		// level 0
        SpellLevelValue spell0 = new SpellLevelValue();
		spell0.m_Duration = 8;
		spell0.m_Radius = 2;
		spell0.m_RequiredStatValue = 2;
        spell0.m_Price = 1;
        // With non-empty template text, #i becomes the duration and #f the radius, both truncated
        // to int; level 0 fills them with 8 and 2.
        if (m_SpellLevelInfoText != string.Empty)
        {
            spell0.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell0.m_Duration).ToString());
            spell0.m_Info = spell0.m_Info.Replace("#f", ((int)spell0.m_Radius).ToString());
        }
        else 
		    spell0.m_Info = "\nDuration " + (int)spell0.m_Duration + "s" +
                            " / Radius " + (int)spell0.m_Radius + "m";
		m_SpellLevels[0] = spell0;

		// level 1
        SpellLevelValue spell1 = new SpellLevelValue();
		// Duration grows by 2 s per level while radius steps 2, 3, 3, 4, 5 across levels 0 to 4.
		spell1.m_Duration = 10;
		spell1.m_Radius = 3;
		// Required stat climbs 2, 3, 4, 6, 8; every level's price stays 1.
		spell1.m_RequiredStatValue = 3;
        spell1.m_Price = 1;
        // Same template-or-fallback choice as level 0, repeated for each level.
        if (m_SpellLevelInfoText != string.Empty)
        {
            spell1.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell1.m_Duration).ToString());
            spell1.m_Info = spell1.m_Info.Replace("#f", ((int)spell1.m_Radius).ToString());
        }
        else
            spell1.m_Info = "\nDuration " + (int)spell1.m_Duration + "s" +
                            " / Radius " + (int)spell1.m_Radius + "m";
		m_SpellLevels[1] = spell1;

		// level 2
        SpellLevelValue spell2 = new SpellLevelValue();
		spell2.m_Duration = 12;
		spell2.m_Radius = 3;
		spell2.m_RequiredStatValue = 4;
        spell2.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
        {
            spell2.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell2.m_Duration).ToString());
            spell2.m_Info = spell2.m_Info.Replace("#f", ((int)spell2.m_Radius).ToString());
        }
        else
            spell2.m_Info = "\nDuration " + (int)spell2.m_Duration + "s" +
                            " / Radius " + (int)spell2.m_Radius + "m";
		m_SpellLevels[2] = spell2;

		// level 3
        SpellLevelValue spell3 = new SpellLevelValue();
		spell3.m_Duration = 14;
		spell3.m_Radius = 4;
		spell3.m_RequiredStatValue = 6;
        spell3.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
        {
            spell3.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell3.m_Duration).ToString());
            spell3.m_Info = spell3.m_Info.Replace("#f", ((int)spell3.m_Radius).ToString());
        }
        else 
		    spell3.m_Info = "\nDuration " + (int)spell3.m_Duration + "s" +
                            " / Radius " + (int)spell3.m_Radius + "m";
		m_SpellLevels[3] = spell3;

		// level 4
        SpellLevelValue spell4 = new SpellLevelValue();
		// Top level: 16 s, 5 m radius, required stat 8.
		spell4.m_Duration = 16;
		spell4.m_Radius = 5;
		spell4.m_RequiredStatValue = 8;
        spell4.m_Price = 1;
        if (m_SpellLevelInfoText != string.Empty)
        {
            spell4.m_Info = m_SpellLevelInfoText.Replace("#i", ((int)spell4.m_Duration).ToString());
            spell4.m_Info = spell4.m_Info.Replace("#f", ((int)spell4.m_Radius).ToString());
        }
        else 
		    spell4.m_Info = "\nDuration " + (int)spell4.m_Duration + "s" +
                            " / Radius " + (int)spell4.m_Radius + "m";
		m_SpellLevels[4] = spell4;

	}
}
