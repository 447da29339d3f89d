/*
 * Use sets the global enhanced fire-mass flag and spends one potion, but only when this type's
 * inventory count is nonzero; it returns whether that happened.
 */
using UnityEngine;

public class EnhancedPotionOfFireMass : PotionData
{
	public EnhancedPotionOfFireMass()
	{
        m_ItemName = "Enhanced Potion Of FireMass";
        m_ItemInfo = "Enhanced Potion Of FireMass Info";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_RequiredStatValue = 0;
		m_Price = 500;
		m_PotionType = GlobalVariables.PotionTypes.EnhancedPotionOfFiremass;
        m_EffectValue = 0.2f;
	}

	public override bool Use()
	{
		if (HasPotion())
		{
            GlobalVariables.m_EnhancedFireMass = true;

			DecreasePotionCount();
			return true;
		}

		// Zero count: nothing changes.
		return false;
	}
}
