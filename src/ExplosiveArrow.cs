/*
 * Explosive arrow sold in packs: Buy charges price times pack size and adds the whole pack to the
 * misc-item count, while Use makes it the current arrow when that count is positive.
 */
using UnityEngine;

public class ExplosiveArrow : MiscItemData
{
    /// <summary>
    /// Units per purchase and also a cost multiplier: at price 50, one purchase costs 500 coins.
    /// </summary>
    public int m_CountPerPurchase = 10;

    public ExplosiveArrow()
    {
        // localization keys
        _NameStr = LocalizationManager.LocalizationKeys.Market_Arrows_ExplosiveName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Arrows_ExplosiveInfo.ToString();

        // init
        m_ItemName = "Explosive Arrow";
        m_ItemInfo = "Explode on target and kills all enemies within 10 meter range";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
        m_RequiredStatValue = 0;
        m_Price = 50;
        m_MiscItemType = GlobalVariables.MiscItemTypes.ExposiveArrow;
    }

    public override bool Use()
    {
        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(byte)m_MiscItemType] > 0)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = GlobalVariables.MiscItemTypes.ExposiveArrow;
            // Only copies the count into a global; the inventory count is not reduced here.
            GlobalVariables.m_ExplosiveArrowCount = GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(byte)m_MiscItemType];
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces MiscItemData.Buy without calling base; the inherited Buy(int) loop dispatches here,
    /// so Buy(3) buys up to three packs.
    /// </summary>
    public override bool Buy()
    {
        if (m_Price*m_CountPerPurchase <= GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins -= m_Price * m_CountPerPurchase;
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[(byte)m_MiscItemType] += m_CountPerPurchase;

            return true;
        }

        return false;
    }

}
