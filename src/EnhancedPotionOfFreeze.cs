/*
 * Enhanced freeze potion whose Use, given a nonzero inventory count, raises the global
 * enhanced-freeze flag, removes one from the count and returns true.
 */
using UnityEngine;

public class EnhancedPotionOfFreeze : PotionData
{
	public EnhancedPotionOfFreeze()
	{
        m_ItemName = "Enhanced Potion Of Freeze";
        m_ItemInfo = "Enhanced Potion Of Freeze Info";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_RequiredStatValue = 0;
		m_Price = 500;
		m_PotionType = GlobalVariables.PotionTypes.EnhancedPotionOfFreeze;
        m_EffectValue = 0.2f;
	}

	public override bool Use()
	{
		if (HasPotion())
		{
            GlobalVariables.m_EnhancedFreeze = true;

			DecreasePotionCount();
			return true;
		}

		// Otherwise nothing changes and false is returned.
		return false;
	}
}
