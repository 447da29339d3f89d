/// <summary>
/// Defines the Saddle, Leather barding and Plate barding horse armors. Each constructor sets
/// localization keys, English fallback text, a Health requirement, a price, an armor fraction and a
/// type. Each overrides GetItemInfo to fill '#i' with the armor fraction as a truncated whole
/// percentage.
/// </summary>
public class LeatherHorseArmorData : HorseArmorData
{

    private string _infoText = "";

    public LeatherHorseArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_LeatherName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_LeatherInfo.ToString();

        m_ItemName="Leather Barding";
        m_ItemInfo="Armor +4%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        // Leather barding needs 3 Health and 5750 coins, between the free saddle and chain barding
        // at 6 Health.
        m_RequiredStatValue = 3;
        m_Price = 5750;
        m_ArmorValue = 0.04f;

        m_ArmorType = GlobalVariables.HorseArmorTypes.LeatherHorseArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class PlateHorseArmorData : HorseArmorData
{
    private string _infoText = "";

    public PlateHorseArmorData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_PlateName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_PlateInfo.ToString();

        m_ItemName="Plate Barding";
        m_ItemInfo="Armor +8%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        // Plate barding needs 8 Health, sitting between chain (6) and full plate (10).
        m_RequiredStatValue = 8;
        m_Price = 21000;
        m_ArmorValue = 0.08f;

        m_ArmorType = GlobalVariables.HorseArmorTypes.PlateHorseArmor;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}

public class SaddleData : HorseArmorData
{
    private string _infoText = "";

    public SaddleData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_SaddleName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_HorseArmors_SaddleInfo.ToString();

        m_ItemName="Saddle";
        m_ItemInfo="Armor +0%";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        // A price of 0 lets Buy succeed with zero coins, and a requirement of 0 passes Use for any
        // non-negative Health.
        m_RequiredStatValue = 0;
        m_Price = 0;
        m_ArmorValue = 0;

        m_ArmorType = GlobalVariables.HorseArmorTypes.Saddle;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        // The saddle's armor value is 0, so '#i' is shown as 0.
        _infoText = _infoText.Replace("#i", ((int)(m_ArmorValue * 100)).ToString());
        return _infoText;
    }
}
