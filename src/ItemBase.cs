/*
 * Base for every shop item. It holds the name, info text, Health/Magic/Strength requirement and
 * price. It implements the shared buy, sell and use checks that subclasses call before updating
 * their own inventory slots. Coins live in the global player inventory, so every purchase and sale
 * reads and writes GlobalVariables.m_AllData.
 */
using UnityEngine;

public class ItemBase
{
    public string m_ItemName;
    public string m_ItemInfo;

    public GlobalVariables.PlayerStats m_RequiredPlayerStat;
    public int m_RequiredStatValue;

    private int m_CurrentStatValue;

    public int m_Price;
    private int m_AmountOfDiscount;

    public string _NameStr = "";
    public string _InfoStr = "";

    private float m_SellRatio = 0.3f;

    public ItemBase () { }

    public string ItemName
    {
        get
        {
            // When the key exists, the localized string overwrites the stored fallback, so
            // m_ItemName keeps the last localized text even if later lookups miss.
            if (LocalizationManager.HtLanguage.ContainsKey(_NameStr))
            {
                m_ItemName = LocalizationManager.HtLanguage[_NameStr].ToString();
            }
            return m_ItemName;
        }
    }

    public string ItemInfo
    {
        get
        {
            if (LocalizationManager.HtLanguage.ContainsKey(_InfoStr))
            {
                // Localized info gets a leading newline; the fallback text has none.
                m_ItemInfo = "\n" + LocalizationManager.HtLanguage[_InfoStr].ToString();
            }
            return m_ItemInfo;
        }
    }
    public virtual bool Buy() 
    {
        CalculateDiscount(true);

        // The discount is always 0, so an item is affordable exactly when its price is at most the
        // coins held. For example, 13500 against 14000 coins leaves 500.
        if (m_Price - m_AmountOfDiscount <= GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins)
        {            
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins -= m_Price - m_AmountOfDiscount;
            return true;
        }
        else
            return false;
    }

    public virtual void Sell()
    {
        CalculateDiscount(false);

        // A sale refunds 70% of the price, rounded up. For example, 2250 gives 2250 - 675 = 1575.
        GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += UnityEngine.Mathf.CeilToInt(m_Price - (m_Price * m_SellRatio) + m_AmountOfDiscount);
    }

    public void CalculateDiscount(bool isBuy)
    {
        m_AmountOfDiscount = 0;
    }

    public virtual bool Use() 
    {
        // An item needing no stat is always usable. Otherwise the matching player stat must reach
        // m_RequiredStatValue, so Health 4 fails a requirement of 5.
        if (m_RequiredPlayerStat != GlobalVariables.PlayerStats.None)
        {
            if (m_RequiredPlayerStat == GlobalVariables.PlayerStats.Health)
            {
                m_CurrentStatValue = GlobalVariables.m_AllData.m_PlayerData.m_Health;
            }
            else if (m_RequiredPlayerStat == GlobalVariables.PlayerStats.Magic)
            {
                m_CurrentStatValue = GlobalVariables.m_AllData.m_PlayerData.m_Magic;
            }
            else if (m_RequiredPlayerStat == GlobalVariables.PlayerStats.Strength)
            {
                m_CurrentStatValue = GlobalVariables.m_AllData.m_PlayerData.m_Strength;
            }

            if (m_CurrentStatValue < m_RequiredStatValue)
            {                
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Buying or selling by amount throws unless a subclass overrides these methods.
    /// </summary>
    public virtual void Buy(int amount) { throw new UnityException("Not Implemented"); }
    public virtual void Sell(int amount) { throw new UnityException("Not Implemented"); }

    public virtual string GetItemInfo()
    {
        return ItemInfo;
    }
}
