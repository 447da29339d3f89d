/*
 * Defines the horse armor item type, two of its concrete pieces, and the catalogue that holds one
 * instance of each. HorseArmorData follows the same pattern as body armor. ItemBase checks the
 * Health requirement and the coins, then the subclass updates the player's equipped horse armor,
 * the purchase counts and the highest-bought index. The catalogue stores pieces by HorseArmorTypes
 * value, so the global selection and the saved player data can index it directly.
 */
using System;

public class ChainHorseArmorData : HorseArmorData
{

    /// <summary>
    /// Scratch string reused by GetItemInfo; only the last result is kept.
    /// </summary>
    private string _infoText = "";

    public ChainHorseArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_ChainName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_ChainInfo.ToString();

        m_ItemName="Chain Barding";
        m_ItemInfo="Armor +6%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        // Chain barding needs 6 Health and costs 14000, against 5 Health and 13500 for the rider's
        // chain mail.
        m_RequiredStatValue = 6;
        m_Price = 14000;
        m_ArmorValue = 0.06f;

        m_ArmorType = GlobalVariables.HorseArmorTypes.ChainHorseArmor;
    }

    public override string GetItemInfo()
    {
        // The localized info comes from ItemBase; '#i' is then replaced by the armor fraction
        // times 100, truncated to an int.
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class FullPlateHorseArmorData : HorseArmorData
{
    private string _infoText = "";

    public FullPlateHorseArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_FullPlateName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_FullPlateInfo.ToString();

        m_ItemName="Full Plate Barding";
        m_ItemInfo="Armor +10%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 10;
        m_Price = 30000;
        m_ArmorValue = 0.1f;

        m_ArmorType = GlobalVariables.HorseArmorTypes.FullPlateHorseArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        // Full plate barding's 0.1 is shown as 10.
        return _infoText;
    }
}

public class HorseArmorData : ItemBase
{
    public float m_ArmorValue;

    public GlobalVariables.HorseArmorTypes m_ArmorType;

    public HorseArmorData() { }

    /// <summary>
    /// Equipping replaces the current horse armor outright; unlike body armor, there is no toggle
    /// case.
    /// </summary>
    public override bool Use()
    {
        if (!base.Use())
        {            
            return false;
        }

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor = m_ArmorType;
        GlobalVariables.m_SelectedHorseArmorData = this;
        GlobalVariables.m_SelectedHorseArmor = GlobalVariables.m_ItemSelection.m_HorseArmors[(byte)m_ArmorType];
        return true;
    }

    public override void Buy(int amount)
    {
        for (int a = 0; a < amount; a++)
        {
            // Stops at the first purchase the coins cannot cover.
            if (!Buy())
                break;
        }
    }

    public override bool Buy()
    {
        if (base.Buy())
        {
           
            // m_MaxHorseArmorIndex only ever grows and tracks the highest horse armor type bought.
            if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex < (byte)m_ArmorType)
                GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseArmorIndex = (byte)m_ArmorType;

            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors[(byte)m_ArmorType]++;
            return true;
        }
        else
            return false;
    }

    public override void Sell(int amount)
    {
        for (int a = 0; a < amount; a++)
        {
            // Iterations past the owned count do nothing, because Sell refunds nothing at 0.
            Sell();
        }
    }

    public override void Sell()
    {
        // Refuses to sell the last copy of the horse armor currently equipped.
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor == m_ArmorType && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors[(byte)m_ArmorType] == 1)
            return;

        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors[(byte)m_ArmorType] > 0)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors[(byte)m_ArmorType]--;
            base.Sell();
        }
    }

}

public class HorseArmors
{
    public HorseArmorData[] m_HorseArmors;

    public HorseArmors()
    {
        // The array has one slot fewer than HorseArmorTypes has names. Slots follow enum order
        // because lookups use (byte)HorseArmorTypes.
        m_HorseArmors = new HorseArmorData[Enum.GetNames(typeof(GlobalVariables.HorseArmorTypes)).Length-1];

        m_HorseArmors[0] = new SaddleData();
        m_HorseArmors[1] = new LeatherHorseArmorData();
        m_HorseArmors[2] = new ChainHorseArmorData();
        m_HorseArmors[3] = new PlateHorseArmorData();
        m_HorseArmors[4] = new FullPlateHorseArmorData();
    }
}
