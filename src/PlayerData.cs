/*
 * Holds a player's progress. Inventory keeps coins, gems and per-category ownership arrays sized
 * from the GlobalVariables enums, with starter items pre-marked. PlayerData owns one Inventory
 * along with level, stats and the currently equipped items. UpgrageStat reads and spends gems
 * through GlobalVariables.m_AllData.m_PlayerData. CheckLevelUp compares the global statistics
 * total score with a doubling threshold and adds gems to this instance's own inventory.
 */
using UnityEngine;
using System.Collections.Generic;//Added for list
using System.IO;//Added for file reading
using System;

/// <summary>
/// Ownership arrays hold one int per index, and a new inventory starts every slot at 0. Swords,
/// axes and bows get one slot fewer than their enum has names; the other categories get one slot
/// per name.
/// </summary>
public class Inventory
{
    /// <summary>
    /// Scratch length reused for each array in the constructor. It carries no meaning afterwards.
    /// </summary>
    private int m_ItemIterator;
    public int m_Coins;
    public int m_Gems;
    public int[] m_PurchasedSwords;
    public int m_MaxSwordIndex;
    public int[] m_PurchasedAxes;
    public int m_MaxAxeIndex;
    public int[] m_PurchasedBows;
    public int m_MaxBowIndex;
    public int[] m_PurchasedArmors;
    public int m_MaxArmorIndex;
    public bool m_WasFurBought;
    public int[] m_PurchasedHorses;
    public int m_MaxHorseIndex;
    public int[] m_PurchasedHorseArmors;
    public int m_MaxHorseArmorIndex;
    public int[] m_PurchasedPotions;
    public int[] m_PurchasedMiscItems;
    public Inventory()
    {
        ///initilize weapon types
        //sword
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.SwordTypes)).Length-1;
        // SwordTypes needs at least two names. Otherwise the length is 0 and marking index 0 below
        // throws IndexOutOfRangeException. The same holds for axes and bows.
        m_PurchasedSwords = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedSwords[i] = 0;
        }
        // Index 0 starts owned and the max index starts at it, so a new player has a starter
        // sword, axe and bow.
        m_PurchasedSwords[0] = 1;
        m_MaxSwordIndex = 0;

        //axe
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.AxeTypes)).Length - 1;
        m_PurchasedAxes = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedAxes[i] = 0;
        }
        m_PurchasedAxes[0] = 1;
        m_MaxAxeIndex = 0;

        //bow
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.BowTypes)).Length - 1;
        m_PurchasedBows = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedBows[i] = 0;
        }
        m_PurchasedBows[0] = 1;
        m_MaxBowIndex = 0;

        //armor
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.ArmorTypes)).Length;
        m_PurchasedArmors = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedArmors[i] = 0;
        }
        // Armor differs: slot 1, not 0, starts owned and the max armor index matches it, so
        // ArmorTypes needs at least two names.
        m_PurchasedArmors[1] = 1;
        m_MaxArmorIndex = 1;

        //horse
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.HorseTypes)).Length;
        m_PurchasedHorses = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedHorses[i] = 0;
        }
        m_PurchasedHorses[0] = 1;
        m_MaxHorseIndex = 0;

        //horse armor
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.HorseArmorTypes)).Length;
        m_PurchasedHorseArmors = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedHorseArmors[i] = 0;
        }
        m_PurchasedHorseArmors[0] = 1;
        m_MaxHorseArmorIndex = 0;

        //buff items
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.PotionTypes)).Length;
        m_PurchasedPotions = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedPotions[i] = 0;
        }

        //misc items
        m_ItemIterator = System.Enum.GetNames(typeof(GlobalVariables.MiscItemTypes)).Length;
        m_PurchasedMiscItems = new int[m_ItemIterator];
        for (int i = 0; i < m_ItemIterator; i++)
        {
            m_PurchasedMiscItems[i] = 0;
        }
        // Misc item slot 1 starts at 20, so entries in this array hold counts rather than only 0
        // or 1.
        m_PurchasedMiscItems[1] = 20;

        m_Coins = 0;
        m_Gems = 0;
    }

    

}



public class PlayerData
{
    public int m_NextLevelScore;
    public int m_Score;
    /// <summary>
    /// Score needed to pass level 0. Each later threshold doubles it.
    /// </summary>
    private int m_Level1Score = 1000;
    public int m_Level; //begins 0
    public int m_Strength;
    public int m_Health;
    public int m_Magic;

    public int m_LevelUpCount;//Level up
    public int m_BonusGemPerLevel = 1;//gem

    /// <summary>
    /// Caps checked by UpgrageStat. Stats start at 1, so each can rise nine times.
    /// </summary>
    public int m_StrengthLimit = 10;
    public int m_HealthLimit = 10;
    public int m_MagicLimit = 10;


    public Inventory m_Inventory;

    //currentUsedWeapon;
    public GlobalVariables.WeaponTypes m_CurrentUsedWeaponType;
    public GlobalVariables.WeaponTypes m_CurrentMeleeWeaponType;
    public GlobalVariables.SwordTypes m_CurrentSword;
    public GlobalVariables.AxeTypes m_CurrentAxe;
    public GlobalVariables.BowTypes m_CurrentBow;
    public GlobalVariables.MiscItemTypes m_CurrentArrow;
    public GlobalVariables.ArmorTypes m_CurrentArmor;
    public bool m_IsFurUsing;
    public GlobalVariables.HorseTypes m_CurrentHorse;
    public GlobalVariables.HorseArmorTypes m_CurrentHorseArmor;
    public GlobalVariables.SpellTypes m_CurrentSpell;

    
    public PlayerData()
    {
        m_Inventory = new Inventory();

        m_CurrentUsedWeaponType = GlobalVariables.WeaponTypes.Sword;

        m_CurrentMeleeWeaponType = GlobalVariables.WeaponTypes.Sword;
        m_CurrentSword = GlobalVariables.SwordTypes.SteelSword;
        m_CurrentAxe = GlobalVariables.AxeTypes.SteelAxe;
        m_CurrentBow = GlobalVariables.BowTypes.Ordinary;
        m_CurrentArrow = GlobalVariables.MiscItemTypes.ExposiveArrow;

        m_CurrentHorse = GlobalVariables.HorseTypes.SaddleHorse;
        m_CurrentHorseArmor = GlobalVariables.HorseArmorTypes.Saddle;
        m_CurrentArmor = GlobalVariables.ArmorTypes.Clothes;
        m_IsFurUsing = false;
        m_CurrentSpell = GlobalVariables.SpellTypes.MagicShield;
        m_Strength = 1;
        m_Health = 1;
        m_Magic = 1;

        m_Level = 0;
    }


    /// <summary>
    /// Returns false only when the global inventory has no gems. Otherwise it raises the matching
    /// stat if it is below its cap, takes one gem and returns true. Gems come from
    /// GlobalVariables.m_AllData, not m_Inventory, so the two agree only when this object is the
    /// global player.
    /// </summary>
    public bool UpgrageStat(GlobalVariables.PlayerStats statType)
    {
        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems > 0)
        {
            if (statType == GlobalVariables.PlayerStats.Health && m_Health < m_HealthLimit)
            {
                m_Health++;
                
            }
            else if (statType == GlobalVariables.PlayerStats.Strength && m_Strength < m_StrengthLimit)
            {
                m_Strength++;
            }
            else if (statType == GlobalVariables.PlayerStats.Magic && m_Magic < m_MagicLimit)
            {
                m_Magic++;
            }

            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems--;
            return true;
        }
        return false;
    }
    
    public void CalculateNextLevelScore()
    {
        // Mathf.Pow returns a float, which is cast back to int. Level 0 gives 1000 and level 3
        // gives 8000.
        m_NextLevelScore = (int)Mathf.Pow(2, m_Level) * m_Level1Score ;
    }

    /// <summary>
    /// Keeps levelling up by recursion until the total score no longer exceeds the threshold,
    /// adding m_BonusGemPerLevel gems per level. Example: level 0 with total score 4500 passes
    /// 1000, 2000 and 4000, then stops at 8000. It ends at level 3 with 3 more gems and returns
    /// true.
    /// </summary>
    public bool CheckLevelUp()
    {

        bool isLevelUp = false;
        
        CalculateNextLevelScore();

        // The test is strictly greater, so a total of exactly 1000 at level 0 does not level up.
        if (GlobalVariables.m_AllData.m_StatisticData.m_TotalScore > m_NextLevelScore)
        {
            m_LevelUpCount++;
            m_Level++;
            m_Inventory.m_Gems += m_BonusGemPerLevel;
            // The recursive call recalculates the threshold for the new level. Its result is
            // ignored because this call already returns true.
            CheckLevelUp();
            isLevelUp = true;
        }

        return isLevelUp;
    }

}
