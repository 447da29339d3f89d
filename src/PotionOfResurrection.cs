/*
 * Resurrection potion with price 500, no stat requirement and its own type; it adds no Use, unlike
 * the enhanced potions.
 */
using UnityEngine;

public class PotionOfResurrection : PotionData
{
	public PotionOfResurrection()
	{
        m_ItemName = "Potion Of Resurrection";
        m_ItemInfo = "Potion Of Resurrection Info";
		m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
		m_RequiredStatValue = 0;
		m_Price = 500;
		m_PotionType = GlobalVariables.PotionTypes.PotionOfResurrection;
	}
}
