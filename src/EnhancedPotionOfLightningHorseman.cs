/*
 * Enhanced lightning potion: Use checks HasPotion, then sets the global enhanced-lightning flag
 * and decrements the count, returning true.
 */
using UnityEngine;

public class EnhancedPotionOfLightningHorseman : PotionData
{
	public EnhancedPotionOfLightningHorseman()
	{
        m_ItemName = "Enhanced Potion Of LightningHorseman";
        m_ItemInfo = "Enhanced Potion Of LightningHorseman Info";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_RequiredStatValue = 0;
		m_Price = 500;
		m_PotionType = GlobalVariables.PotionTypes.EnhancedPotionOfLightningHorseman;
        m_EffectValue = 0.2f;
	}

	public override bool Use()
	{
		if (HasPotion())
		{
            GlobalVariables.m_EnhancedLightningHorseman = true;

			DecreasePotionCount();
			return true;
		}

		// Zero count leaves the flag and inventory untouched and reports false.
		return false;
	}
}
