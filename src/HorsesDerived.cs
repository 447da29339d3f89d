/// <summary>
/// Defines the Hunter, Saddle and War horses. Each sets localization keys, English fallback text, a
/// Health requirement, a hit-point bonus, an agility factor and a HorseType, and each fills '#i'
/// with the hit-point bonus. Requirement, bonus and agility rise from Saddle (0 Health, +0, 1.0)
/// through Hunter (3, +5, 1.1) to War Horse (8, +15, 1.35).
/// </summary>
public class HunterHorseData : HorseData
{
    /// <summary>
    /// Scratch string reused by GetItemInfo.
    /// </summary>
    private string _infoText = "";

    public HunterHorseData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Horses_HunterHorseName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Horses_HunterHorseInfo.ToString();

        m_ItemName="Hunter Horse";
        m_ItemInfo="Hit Point +5";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 3;
        m_Price = 6500;
        m_HealthValue = 5;
        m_Agility = 1.1f;

        m_HorseType = GlobalVariables.HorseTypes.Hunter;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        // Hunter's 5 hit points are shown as 5, with no scaling.
        _infoText = _infoText.Replace("#i", m_HealthValue.ToString());
        return _infoText;
    }
}

public class SaddleHorseData : HorseData
{
    private string _infoText = "";

    public SaddleHorseData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Horses_SaddleHorseName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Horses_SaddleHorseInfo.ToString();

        // No price is set here, so m_Price keeps its default of 0 and Buy always passes the coin
        // check for non-negative coins.
        m_ItemName="Saddle Horse";
        m_ItemInfo="Hit Point +0";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 0;
        m_HealthValue = 0;
        m_Agility = 1.0f;

        m_HorseType = GlobalVariables.HorseTypes.SaddleHorse;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", m_HealthValue.ToString());
        return _infoText;
    }
}

public class WarHorseData : HorseData
{
    private string _infoText = "";

    public WarHorseData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Horses_WarHorseName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Horses_WarHorseInfo.ToString();

        m_ItemName="War Horse";
        m_ItemInfo="Hit Point +15";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 8;
        m_Price = 18750;
        m_HealthValue = 15;
        m_Agility = 1.35f;

        m_HorseType = GlobalVariables.HorseTypes.WarHorse;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", m_HealthValue.ToString());
        return _infoText;
    }
}
