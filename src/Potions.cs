/*
 * Table of potion definitions indexed by each PotionTypes value as a byte; only the five enhanced
 * potions and resurrection get instances, so the other slots stay null.
 */
using UnityEngine;

public class Potions
{
	public PotionData[] m_Potions;

	public Potions()
	{
        // The length is the enum's name count, so every value cast to byte must be below it.
        m_Potions = new PotionData[System.Enum.GetNames(typeof(GlobalVariables.PotionTypes)).Length];
        m_Potions[(byte)GlobalVariables.PotionTypes.EnhancedPotionOfMagicShield] = new EnhancedPotionOfMagicShield();
        m_Potions[(byte)GlobalVariables.PotionTypes.EnhancedPotionOfHealing] = new EnhancedPotionOfHealing();
        m_Potions[(byte)GlobalVariables.PotionTypes.EnhancedPotionOfFiremass] = new EnhancedPotionOfFireMass();
        m_Potions[(byte)GlobalVariables.PotionTypes.EnhancedPotionOfFreeze] = new EnhancedPotionOfFreeze();
        m_Potions[(byte)GlobalVariables.PotionTypes.EnhancedPotionOfLightningHorseman] = new EnhancedPotionOfLightningHorseman();
        m_Potions[(byte)GlobalVariables.PotionTypes.PotionOfResurrection] = new PotionOfResurrection();
	}
}
