/*
 * Free default arrow: Use always selects it and zeroes the global explosive-arrow count, and every
 * buy and sell override does nothing.
 */
using UnityEngine;

public class OrdinaryArrow : MiscItemData
{
	public OrdinaryArrow()
	{
        // localization keys
        _NameStr = LocalizationManager.LocalizationKeys.Market_Arrows_BroadheadName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Arrows_BroadheadInfo.ToString();

        // init
        m_ItemName = "Broadhead Arrow";
        m_ItemInfo = "Unenchanted boardhead arrow";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.None;
        m_RequiredStatValue = 0;
        m_Price = 0;
        m_MiscItemType = GlobalVariables.MiscItemTypes.OrdinaryArrow;
	}

    public override bool Use()
    {
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow = GlobalVariables.MiscItemTypes.OrdinaryArrow;
        // Pairs with ExplosiveArrow.Use, which loads that global from the inventory count.
        GlobalVariables.m_ExplosiveArrowCount = 0;
        return true;
    }

    /// <summary>
    /// Reports success without touching coins or counts.
    /// </summary>
    public override bool Buy() { return true; }
    public override void Buy(int amount) { }
    public override void Sell() {  }
    public override void Sell(int amount) { }
}
