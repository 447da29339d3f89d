using UnityEngine;

/// <summary>
/// Base for misc shop items that keeps a per-type count in the player's purchased-misc-items array,
/// indexed by m_MiscItemType, in step with the base buy and sell.
/// </summary>
public class MiscItemData : ItemBase
{
	public GlobalVariables.MiscItemTypes m_MiscItemType;

    public MiscItemData()
	{
	}

    public override void Buy(int amount)
    {
        // Stops at the first failed purchase.
        for (int i = 0; i < amount; i++ )
            if (!Buy())
                break;
    }

    public override bool Buy()
    {
        if (base.Buy())
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(byte)m_MiscItemType]++;
            return true;
        }

        return false;
    }

    public override void Sell(int amount)
    {
        // No early exit; each Sell past zero does nothing.
        for (int i = 0; i < amount; i++)
            Sell();
    }

    public override void Sell()
    {
        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(byte)m_MiscItemType] > 0)
        {
            base.Sell();

            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(byte)m_MiscItemType]--;
        }
    }
}
