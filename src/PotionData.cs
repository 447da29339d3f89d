/*
 * Base for potions that tracks each type's count in the player's purchased-potions array, indexed
 * by m_PotionType; Buy adds one after base.Buy succeeds, and Sell removes one only while HasPotion
 * holds.
 */
using UnityEngine;

public class PotionData : ItemBase
{
    public GlobalVariables.PotionTypes m_PotionType;
    public float m_EffectValue;

	public PotionData()
	{
	}

	public bool HasPotion()
	{
        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions[(byte)m_PotionType] != 0)
			return true;

		return false;
	}

	public void DecreasePotionCount()
	{
        // No bounds check here; Sell and the enhanced potions' Use call HasPotion first.
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions[(byte)m_PotionType]--;
	}

    public override void Buy(int amount)
    {
        // Stops at the first failed purchase, so Buy(5) with funds for two buys two.
        for (int i = 0; i < amount; i++)
            if (!Buy())
                break;
    }

    public override bool Buy()
    {
        if (base.Buy())
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedPotions[(byte)m_PotionType]++;
            return true;
        }

        return false;
    }

    public override void Sell(int amount)
    {
        for (int i = 0; i < amount; i++)
            Sell();
    }

    public override void Sell()
    {
        if (HasPotion())
        {
            base.Sell();
            DecreasePotionCount();
        }
    }
}
