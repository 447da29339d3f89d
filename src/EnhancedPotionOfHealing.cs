/*
 * When this potion's count is nonzero, Use turns on the global enhanced-healing flag, decrements
 * the count and returns true; m_EffectValue is only stored here.
 */
using UnityEngine;

public class EnhancedPotionOfHealing : PotionData
{
	public EnhancedPotionOfHealing()
	{
        m_ItemName = "Enhanced Potion Of Healing";
        m_ItemInfo = "Enhanced Potion Of Healing Info";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_RequiredStatValue = 0;
		m_Price = 500;
		m_PotionType = GlobalVariables.PotionTypes.EnhancedPotionOfHealing;
        m_EffectValue = 0.2f;
	}

	public override bool Use()
	{
		if (HasPotion())
		{
            GlobalVariables.m_EnhancedHealing = true;

			DecreasePotionCount();
			return true;
		}

		// A count of zero has no effect.
		return false;
	}
}
