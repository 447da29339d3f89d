/*
 * Defines the horse item type, the Charger and Heavy War horses, and the catalogue of all horses.
 * HorseData checks requirements and coins through ItemBase, then records the ridden horse in
 * player data and in the global selection. It also keeps purchase counts and the highest-bought
 * index in the inventory. Horses carry a hit-point bonus and an agility factor instead of an armor
 * fraction, and their info text shows the hit-point bonus.
 */
using System;

public class ChargerHorseData : HorseData
{

    private string _infoText = "";

    public ChargerHorseData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Horses_ChargerHorseName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Horses_ChargerHorseInfo.ToString();

        m_ItemName="Charger Horse";
        m_ItemInfo="Hit Point +10";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        m_RequiredStatValue = 5;
        m_Price = 12000;
        // Hit points are a whole number and are put into the info text unscaled.
        m_HealthValue = 10;
        m_Agility = 1.2f;

        m_HorseType = GlobalVariables.HorseTypes.Charger;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        // Unlike armor, the value goes in with no percentage scaling, so the Charger's 10 is shown
        // as 10.
        _infoText = _infoText.Replace("#i", m_HealthValue.ToString());
        return _infoText;
    }
}

public class HeavyWarHorseData : HorseData
{

    private string _infoText = "";

    public HeavyWarHorseData()
    {
        _NameStr = LocalizationManager.LocalizationKeys.Market_Horses_HeavyWarHorseName.ToString();
        _InfoStr = LocalizationManager.LocalizationKeys.Market_Horses_HeavyWarHorseInfo.ToString();

        m_ItemName = "Heavy War Horse";
        m_ItemInfo = "Hit Point +20";
        m_RequiredPlayerStat = GlobalVariables.PlayerStats.Health;
        // The Heavy War Horse has the highest Health requirement here, 10, matching full plate
        // barding.
        m_RequiredStatValue = 10;
        m_Price = 24000;
        m_HealthValue = 20;
        m_Agility = 1.5f;

        m_HorseType = GlobalVariables.HorseTypes.HeavyWarHorse;
    }

    public override string GetItemInfo()
    {
        _infoText = base.GetItemInfo();
        _infoText = _infoText.Replace("#i", m_HealthValue.ToString());
        return _infoText;
    }
}

public class HorseData : ItemBase
{
    public int m_HealthValue;
    public float m_Agility;

    public GlobalVariables.HorseTypes m_HorseType;
    public HorseData(){}

    public override bool Use()
    {
        if (!base.Use())
        {            
            return false;
        }
        // Only the data selection is set; no item-selection object is assigned for horses, which
        // matches AllData.Initialize.
        GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse = m_HorseType;
        GlobalVariables.m_SelectedHorseData = this;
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
            // m_MaxHorseIndex only ever grows and tracks the highest horse type bought.
            if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex < (byte)m_HorseType)
                GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxHorseIndex = (byte)m_HorseType;

            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses[(byte)m_HorseType]++;
            return true;
        }
        else
            return false;
    }

    public override void Sell(int amount)
    {
        for (int a = 0; a < amount; a++)
        {
            // Extra iterations do nothing once the count reaches 0 or the guard applies.
            Sell();
        }
    }

    public override void Sell()
    {
        // Refuses to sell the last copy of the horse currently ridden.
        if (m_HorseType == GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorse && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses[(byte)m_HorseType] == 1)
            return;

        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses[(byte)m_HorseType] > 0)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses[(byte)m_HorseType]--;
            base.Sell();
        }
    }
    
}

public class Horses
{
    public HorseData[] m_Horses;

    public Horses()
    {
        // The array has one slot fewer than HorseTypes has names. Slots follow enum order because
        // lookups use (byte)HorseTypes.
        m_Horses = new HorseData[Enum.GetNames(typeof(GlobalVariables.HorseTypes)).Length-1];

        m_Horses[0] = new SaddleHorseData();
        m_Horses[1] = new HunterHorseData();
        m_Horses[2] = new ChargerHorseData();
        m_Horses[3] = new WarHorseData();
        m_Horses[4] = new HeavyWarHorseData();
    }
}
