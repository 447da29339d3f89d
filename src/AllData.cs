/// <summary>
/// Holds the saved settings and all of the player's game data in one object: audio and control
/// preferences, in-app items, equipment catalogues, player state, statistics and achievements. The
/// constructor fills first-run defaults and builds every sub-object. Initialize then copies the
/// player's equipped items from these catalogues into the GlobalVariables selection fields, so
/// gameplay code can read them directly. Some indices are read through GlobalVariables.m_AllData
/// and GlobalVariables.m_ItemSelection, so both must be set before Initialize runs, with m_AllData
/// normally being this same instance.
/// </summary>
public class AllData 
{

    public float m_SensitivityValue;
    public float m_SensitivityBaseValue = 1.5f;
    public float m_SensitivitySliderCorrectionFactor = 1.5f;
    public float m_InGameMusicDecreasingFactor = 0.25f;
    public float m_MenuMusicDecreasingFactor = 0.4f;

    /// <summary>
    /// The previous-volume fields are not set by the constructor, so they start at 0.
    /// </summary>
    public float m_PrevMusicValue;
    public float m_MusicVolume;
    public float m_PrevSoundEffectVolume;
    public float m_SoundEffectVolume;
    public bool m_Tutorial;
    public bool m_ReverseAxis;
    public bool m_RoadAssist;

    public InAppData m_InAppItems;
    public AchievementData m_AchievementData;
    public EquipmentData m_Equipments;
    public PlayerData m_PlayerData;
    public StatisticsData m_StatisticData;
    

    /// <summary>
    /// First-run defaults are sensitivity 2.25, music and effects at half volume, tutorial on, and
    /// reverse axis and road assist off.
    /// </summary>
    public AllData()
    {
        m_SensitivityValue = 2.25f;
        m_MusicVolume = 0.5f;
        m_SoundEffectVolume = 0.5f;
        m_Tutorial = true;
        m_ReverseAxis = false;
        m_RoadAssist = false;

        // Every sub-object is created here, so Initialize can index the equipment arrays on a
        // fresh instance without hitting null.
        m_InAppItems = new InAppData();
        m_Equipments = new EquipmentData();
        m_PlayerData = new PlayerData();
        m_StatisticData = new StatisticsData();
        m_AchievementData = new AchievementData();
    }

    /// <summary>
    /// The enum values stored in m_PlayerData are cast to byte and used as array indices, so each
    /// one must lie within its catalogue's length or the lookup throws.
    /// </summary>
    public void Initialize()
    {
        

        // The active weapon follows the type in use: Axe and Sword take from their arrays, and any
        // other type falls through to the current bow.
        if (m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Axe)
        {
            GlobalVariables.m_CurrentWeaponData = m_Equipments.m_Weapons.m_Axes[(byte)m_PlayerData.m_CurrentAxe];
        }
        else if (m_PlayerData.m_CurrentUsedWeaponType == GlobalVariables.WeaponTypes.Sword)
        {
            GlobalVariables.m_CurrentWeaponData = m_Equipments.m_Weapons.m_Swords[(byte)m_PlayerData.m_CurrentSword];
        }
        else
        {
            GlobalVariables.m_CurrentWeaponData = m_Equipments.m_Weapons.m_Bows[(byte)m_PlayerData.m_CurrentBow];
        }

        // Only one melee weapon is selected at a time. The other kind's selection and data are
        // cleared to null, so no stale melee weapon stays set.
        if (m_PlayerData.m_CurrentMeleeWeaponType == GlobalVariables.WeaponTypes.Sword)
        {
            GlobalVariables.m_SelectedSword = GlobalVariables.m_ItemSelection.m_Swords[(byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentSword];
            GlobalVariables.m_SelectedSwordData = m_Equipments.m_Weapons.m_Swords[(byte)m_PlayerData.m_CurrentSword];
            GlobalVariables.m_SelectedAxe = null;
            GlobalVariables.m_SelectedAxeData = null;
        }
        else
        {
            GlobalVariables.m_SelectedAxe = GlobalVariables.m_ItemSelection.m_Axes[(byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentAxe];
            GlobalVariables.m_SelectedAxeData = m_Equipments.m_Weapons.m_Axes[(byte)m_PlayerData.m_CurrentAxe];
            GlobalVariables.m_SelectedSword = null;
            GlobalVariables.m_SelectedSwordData = null;
        }

        GlobalVariables.m_SelectedBow = GlobalVariables.m_ItemSelection.m_Bows[(byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentBow];
        GlobalVariables.m_SelectedBowData = m_Equipments.m_Weapons.m_Bows[(byte)m_PlayerData.m_CurrentBow];

       GlobalVariables.m_SelectedArmor = GlobalVariables.m_ItemSelection.m_Armors[(byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor];
       GlobalVariables.m_SelectedArmorData = m_Equipments.m_Armors.m_Armors[(byte)m_PlayerData.m_CurrentArmor];

        GlobalVariables.m_SelectedHorseData = m_Equipments.m_Horses.m_Horses[(byte)m_PlayerData.m_CurrentHorse];

        GlobalVariables.m_SelectedHorseArmor = GlobalVariables.m_ItemSelection.m_HorseArmors[(byte)GlobalVariables.m_AllData.m_PlayerData.m_CurrentHorseArmor];
        GlobalVariables.m_SelectedHorseArmorData = m_Equipments.m_HorseArmors.m_HorseArmors[(byte)m_PlayerData.m_CurrentHorseArmor];

        GlobalVariables.m_SelectedSpellData = m_Equipments.m_Spells.m_Spells[(byte)m_PlayerData.m_CurrentSpell];

        // The explosive arrow count is read from slot 1 of the purchased misc item counts.
        GlobalVariables.m_ExplosiveArrowCount = m_PlayerData.m_Inventory.m_PurchasedMiscItems[1];        
        
        m_AchievementData.FindAchievementStates();
    }
 
}
