/// <summary>
/// Defines the concrete armor pieces. Each constructor sets localization keys, an English fallback
/// name and info text, a Health requirement, a price, an armor fraction and an ArmorType. The
/// Health requirement and price rise together from Tunic (0, free) through Leather, Padded, Chain
/// and Plate to Full Plate (9, 30000), while the armor fraction climbs from 0 to 0.1. Every piece
/// except Fur overrides GetItemInfo to put the armor value, as a whole percentage, into the '#i'
/// placeholder of the localized text.
/// </summary>
public class ChainArmorData : ArmorData
{
    /// <summary>
    /// Scratch string reused by GetItemInfo; it holds only the last result returned.
    /// </summary>
    private string _infoText = "";

    public ChainArmorData()
    {
        // These store the enum member names, which ItemBase uses as keys into the localization
        // table.
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_ChainArmorName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_ChainArmorInfo.ToString();

        // Fallback text, returned only when the localization table has no entry for the key.
        m_ItemName="Chain Mail";
        m_ItemInfo="Armor +6%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 5;
        m_Price = 13500;
        m_ArmorValue = 0.06f;
        m_ArmorType = GlobalVariables.ArmorTypes.ChainArmor;
    }

    public override string GetItemInfo()
    {
        // Takes the localized info from ItemBase, then swaps '#i' for the armor fraction times
        // 100, truncated to an int.
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class ClothesData : ArmorData
{
    private string _infoText = "";

    public ClothesData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_ClothesName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_ClothesInfo.ToString();

        m_ItemName="Tunic";
        m_ItemInfo="Armor +0%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        // A requirement of 0 passes ItemBase.Use for any non-negative Health, and a price of 0
        // passes the coin check even with no coins.
        m_RequiredStatValue = 0;
        m_Price = 0;
        m_ArmorValue = 0;
        m_ArmorType = GlobalVariables.ArmorTypes.Clothes;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class FullPlateArmorData : ArmorData
{
    private string _infoText = "";

    public FullPlateArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_FullPlateArmorName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_FullPlateArmorInfo.ToString();

        m_ItemName="Full Plate Mail";
        m_ItemInfo="Armor + 10%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 9;
        m_Price = 30000;
        m_ArmorValue = 0.1f;
        m_ArmorType = GlobalVariables.ArmorTypes.FullPlateArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        // The int cast truncates the product, so Full Plate's 0.1 is shown as 10.
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

/// <summary>
/// Fur has no GetItemInfo override, so its localized info is shown unchanged, with no '#i'
/// replacement.
/// </summary>
public class FurData : ArmorData
{
    public FurData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_FurName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_FurInfo.ToString();

        m_ItemName="Fur";
        m_ItemInfo="Armor +5% Equippable with other armors. Decreases Mana Fill Rate by 50%.";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 0;
        m_Price = 7000;
        m_ArmorValue = 0.05f;
        // ArmorData.Use and Sell compare against this value to pick the toggle path and the
        // worn-armor guard.
        m_ArmorType = GlobalVariables.ArmorTypes.Fur;
    }
}

public class LeatherArmorData : ArmorData
{
    private string _infoText = "";

    public LeatherArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_LeatherArmorName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_LeatherArmorInfo.ToString();

        m_ItemName="Leather Armor";
        m_ItemInfo="Armor +2%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 1;
        m_Price = 2250;
        m_ArmorValue = 0.02f;
        m_ArmorType = GlobalVariables.ArmorTypes.LeatherArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class PaddedArmorData : ArmorData
{
    private string _infoText = "";

    public PaddedArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_PaddedArmorName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_PaddedArmorInfo.ToString();

        m_ItemName="Padded Armor";
        m_ItemInfo="Armor + 4%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 3;
        m_Price = 5250;
        m_ArmorValue = 0.04f;
        m_ArmorType = GlobalVariables.ArmorTypes.PaddedArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class PlateArmorData : ArmorData
{
    private string _infoText = "";

    public PlateArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Armors_PlateArmorName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Armors_PlateArmorInfo.ToString();

        m_ItemName="Plate Mail";
        m_ItemInfo="Armor +8%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 7;
        m_Price = 21000;
        m_ArmorValue = 0.08f;
        m_ArmorType = GlobalVariables.ArmorTypes.PlateArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}
