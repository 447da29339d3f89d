/*
 * Use raises the global enhanced magic-shield flag and consumes one potion when the held count is
 * nonzero, and returns false otherwise.
 */
using UnityEngine;

public class EnhancedPotionOfMagicShield : PotionData
{
	public EnhancedPotionOfMagicShield()
	{
        m_ItemName = "Enhanced Potion Of Magic Shield";
        m_ItemInfo = "Enhanced Potion Of Magic Shield Info";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_RequiredStatValue = 0;
		m_Price = 500;
		m_PotionType = GlobalVariables.PotionTypes.EnhancedPotionOfMagicShield;
        // Effect value 0.2 is stored but not read in this class.
        m_EffectValue = 0.2f;
	}

	public override bool Use()
	{
		if (HasPotion())
		{
            GlobalVariables.m_EnhancedMagicShield = true;

			DecreasePotionCount();
			return true;
		}

		return false;
	}
}
