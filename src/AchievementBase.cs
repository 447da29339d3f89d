/*
 * Holds one achievement's definition and state, and decides when it is unlocked. Complete asks
 * DetermineTheCheckValue to turn the goal into an array of measured values. It compares each value
 * with the matching entry of m_RequisiteValues, and on success pays the reward into the shared
 * inventory and marks the achievement complete. Cumulative goals measure progress from a baseline:
 * DetermineTheStartValue snapshots a lifetime total, and SetStartValue reloads the stored baseline
 * from AchievementData's active slots before each check. Reveal promotes a hidden achievement once
 * its prerequisite is complete, and Name and Description fill placeholders in localized text.
 */
using UnityEngine;

public class AchievementBase
{
    public LocalizationManager.LocalizationKeys m_NameKey;
    public LocalizationManager.LocalizationKeys m_DescKey;
    public string m_AndroidId;
    public string m_Id;
    private string _TempName;
    public string m_Name;
    /// <summary>
    /// Looks up the localized name on every read and fills its placeholders: "#i" becomes
    /// m_RewardValue and "#ss" the reward word. Coin rewards always use the plural word. Gem
    /// rewards use the singular only when the value is 1 or less, so 1 gem reads singular and 3
    /// gems plural. When the lookup gives an empty string, the value last cached in m_Name is
    /// returned unchanged.
    /// </summary>
    public string Name
    {
        get
        {
            _TempName = LocalizationManager.GetLocalizedText(m_NameKey.ToString());
            if (_TempName != string.Empty)
            {
                _TempName = _TempName.Replace("#i", m_RewardValue.ToString());
                if (m_RewardType == GlobalVariables.AchievementRewardType.Coin)
                    _RewardType = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Coin_Plural.ToString());
                else if (m_RewardType == GlobalVariables.AchievementRewardType.Gem)
                {
                    if (m_RewardValue > 1)
                        _RewardType = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Gem_Plural.ToString());
                    else
                        _RewardType = LocalizationManager.GetLocalizedText(LocalizationManager.LocalizationKeys.General_RewardType_Gem.ToString());
                }
                _TempName = _TempName.Replace("#ss", _RewardType);
                m_Name = _TempName;
            }
            return m_Name;
        }
    }

    private string _TempDesc;
    public string m_Description;
    /// <summary>
    /// Looks up the localized description on every read and replaces "#i" with the requisite value
    /// chosen by m_RequisiteIndexForDescription, which must be a valid index into
    /// m_RequisiteValues. An empty lookup returns the cached m_Description unchanged.
    /// </summary>
    public string Description
    {
        get
        {
            _TempDesc = LocalizationManager.GetLocalizedText(m_DescKey.ToString());
            if (_TempDesc != string.Empty)
            {
                _TempDesc = _TempDesc.Replace("#i", m_RequisiteValues[m_RequisiteIndexForDescription].ToString());
                m_Description = _TempDesc;
            }
            return m_Description;
        }
    }

    /// <summary>
    /// Achievement that must be complete before Reveal shows this one; None means there is no
    /// prerequisite.
    /// </summary>
    public GlobalVariables.AchievementTypes m_PrerequisiteAchievement;
    /// <summary>
    /// Filled by Reveal from the shared achievement list, indexed by the prerequisite's enum value.
    /// </summary>
    private AchievementBase m_Prerequisite;

    public GlobalVariables.AchievementTypes m_Type;
    public GlobalVariables.AchievementStates m_State;
    public GlobalVariables.AchievementGoal m_Goal;
    /// <summary>
    /// Baseline subtracted from lifetime totals by the cumulative goals, so progress counts only
    /// what happened after the baseline was taken.
    /// </summary>
    public float m_StartValue;
    /// <summary>
    /// Thresholds, one per check value: index i of m_CheckValues must reach index i here. Needs at
    /// least as many entries as the goal produces check values.
    /// </summary>
    public float[] m_RequisiteValues;
    /// <summary>
    /// Set by DetermineTheCheckValue; depending on the goal it holds one, two or three entries.
    /// </summary>
    public float[] m_CheckValues;

    public GlobalVariables.AchievementBuyItemType m_BuyItemType;
    public GlobalVariables.SpellTypes m_SpellType;

    /// <summary>
    /// When false, AchievementData.FindAchievementStates puts the achievement in the
    /// non-activatable group and never sorts it by state.
    /// </summary>
    public bool m_IsActivatable;

    public GlobalVariables.AchievementRewardType m_RewardType;
    public int m_RewardValue;
    private string _RewardType;
    public int m_RequisiteIndexForDescription;
    public int m_ProgresiveIndex = -1;

	/// <summary>
	/// Returns true only on the call that completes the achievement. Already-complete achievements
	/// return false at once, which keeps the reward from being paid twice. Every check value must
	/// be greater than or equal to its requisite, and one shortfall returns false with no state
	/// change. Example: requisites {10, 0} and check values {12, -1} fail on index 1.
	/// </summary>
	public virtual bool Complete()
	{
        if (m_State == GlobalVariables.AchievementStates.CompleteNotSended || m_State == GlobalVariables.AchievementStates.CompleteSended)
        {
            return false;   
        }

        // A false result means the goal has no handled case, so the achievement cannot complete.
        if (DetermineTheCheckValue())
        {
            for (int i = 0; i < m_CheckValues.Length; i++)
            {
                if (m_CheckValues[i] < m_RequisiteValues[i])
                {
                    return false;
                }
            }
            // The reward is paid and the state changed only after all checks have passed.
            GetReward();
            m_State = GlobalVariables.AchievementStates.CompleteNotSended;
            return true;
        }
        else
        {
            return false;
        }
	}

    /// <summary>
    /// Adds m_RewardValue to the shared inventory's coins or gems; any other reward type pays
    /// nothing.
    /// </summary>
    private void GetReward()
    {
        if (m_RewardType == GlobalVariables.AchievementRewardType.Coin)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins += m_RewardValue;
        }
        else if (m_RewardType == GlobalVariables.AchievementRewardType.Gem)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems += m_RewardValue;
        }
    }

    /// <summary>
    /// Only a hidden achievement with a prerequisite can stay hidden. It moves to RevealNotSended
    /// once the prerequisite is in either complete state, otherwise it returns false. In every
    /// other case it returns true without touching the state.
    /// </summary>
    public virtual bool Reveal()
    {
        if (m_State == GlobalVariables.AchievementStates.None && m_PrerequisiteAchievement != GlobalVariables.AchievementTypes.None)
        {
            // Indexes m_AllAchievements by the enum's byte value, so that list must be ordered by
            // achievement type.
            m_Prerequisite = GlobalVariables.m_AllData.m_AchievementData.m_Achievements.m_AllAchievements[(byte)m_PrerequisiteAchievement];
            if (m_Prerequisite.m_State == GlobalVariables.AchievementStates.CompleteNotSended || m_Prerequisite.m_State == GlobalVariables.AchievementStates.CompleteSended)
            {
                m_State = GlobalVariables.AchievementStates.RevealNotSended;
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Snapshots the current lifetime total for the cumulative goals (distance, kills, beheads,
    /// score) into m_StartValue and returns it. For any other goal m_StartValue is left as it was,
    /// and that value is returned.
    /// </summary>
    public float DetermineTheStartValue()
    {
        if (m_Goal == GlobalVariables.AchievementGoal.TotalDistance)
        {
            m_StartValue = GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.TotalKill)
        {
            m_StartValue = 0;
            for (int i = 0; i < GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies.Length; i++)
            {
                // Sums the kills of every enemy type into m_StartValue, starting from zero.
                m_StartValue += GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[i];
            }
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.TotalBehead)
        {
            m_StartValue = GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.TotalScore)
        {
            m_StartValue = GlobalVariables.m_AllData.m_StatisticData.m_TotalScore;
        }
        return m_StartValue;
    }
    /// <summary>
    /// Reloads m_StartValue from AchievementData's parallel arrays: the slot whose id in
    /// m_ActiveAchievements equals m_Type supplies the baseline at the same index. If this
    /// achievement holds no active slot, m_StartValue keeps its current value.
    /// </summary>
    public void SetStartValue()
    {
        for (int i = 0; i < GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements.Length; i++)
        {
            if (m_Type == (GlobalVariables.AchievementTypes)GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievements[i])
            {
                m_StartValue = GlobalVariables.m_AllData.m_AchievementData.m_ActiveAchievementStartValues[i];
                return;
            }
        }
    }
    public bool DetermineTheCheckValue()
    {
        // Must run first so the cumulative goals below subtract the stored baseline.
        SetStartValue();

        // Cumulative goals report the lifetime total minus the baseline. Example: a baseline of
        // 5000 distance and 5800 now give a check value of 800, which is compared with
        // m_RequisiteValues[0].
        if (m_Goal == GlobalVariables.AchievementGoal.TotalDistance)
        {
            m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_StatisticData.m_TotalRunDistance - m_StartValue };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.SingleRun)
        {
            // Single-run goals read the current run's statistics directly and need no baseline.
            m_CheckValues = new float[1] { GameStatistics.RunDistance };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.TotalKill)
        {
            // Starts at zero, adds each enemy type's lifetime kills, then subtracts the baseline.
            m_CheckValues = new float[1];
            for (int i = 0; i < GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies.Length; i++)
            {
                m_CheckValues[0] += GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[i];
            }
            m_CheckValues[0] -= m_StartValue;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.SingleKill)
        {
            m_CheckValues = new float[1] { GameStatistics.TotalKillInOneRun };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.TotalBehead)
        {
            m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_StatisticData.m_TotalBehead - m_StartValue };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.SingleBehead)
        {
            m_CheckValues = new float[1] { GameStatistics.Behead };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.TotalScore)
        {
            m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_StatisticData.m_TotalScore - m_StartValue };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.SingleScore)
        {
            // A run's score is the sum of its kill, distance and kill-rate parts.
            m_CheckValues = new float[1] { GameStatistics.KillScore + GameStatistics.DistanceScore + GameStatistics.m_KillRateScore };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.ReachLevel)
        {
            m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Level };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.Combo)
        {
            m_CheckValues = new float[1] { GameStatistics.m_MaxComboKill };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.BuyItem)
        {
            // Each item type reads the entry at the last index of its purchased array.
            if (m_BuyItemType == GlobalVariables.AchievementBuyItemType.BuySword)
            {
                m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords[(GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedSwords.Length - 1)] };
            }
            else if (m_BuyItemType == GlobalVariables.AchievementBuyItemType.BuyAxe)
            {
                m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes[(GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedAxes.Length - 1)] };
            }
            else if (m_BuyItemType == GlobalVariables.AchievementBuyItemType.BuyBow)
            {
                m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows[(GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedBows.Length - 1)] };

            }
            else if (m_BuyItemType == GlobalVariables.AchievementBuyItemType.BuyArmor)
            {
                m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors[(GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors.Length - 1)] };

            }
            else if (m_BuyItemType == GlobalVariables.AchievementBuyItemType.BuyHorse)
            {
                m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses[(GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorses.Length - 1)] };

            }
            else if (m_BuyItemType == GlobalVariables.AchievementBuyItemType.BuyHorseArmor)
            {
                m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors[(GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedHorseArmors.Length - 1)] };

            }
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.SpellLevel)
        {
            // The spell level is read from the spell list indexed by m_SpellType's byte value.
            m_CheckValues = new float[1] { GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[(byte)m_SpellType].m_CurrentSpellLevel };
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustFireDamage)
        {
            // Two-part goals negate the unwanted count, so the same at-least comparison in
            // Complete works as an upper bound. Index 0 is fire damage taken and index 1 is minus
            // all other damage. Obstacle hits that were also fire are taken out of the obstacle
            // count, so they are not penalised. Example: 2 fire hits and 1 arrow hit give {2, -1},
            // which fails against a requisite of 0 at index 1.
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.DamageTakenFromFireCount;
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromHorseWarriorCount + GameStatistics.DamageTakenFromHorsemanCount + GameStatistics.DamageTakenFromInfantryCount + (GameStatistics.DamageTakenFromObstacleCount - GameStatistics.DamageTakenFromObstacleFire)+ GameStatistics.DamageTakenFromTrapCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.DontKillInfantry)
        {
            m_CheckValues = new float[2];
            // Index 0 is minus this run's infantry kills and index 1 is the run's total kills.
            // Example: with requisites {0, 20}, 25 kills with no infantry among them give {0, 25}
            // and pass, while one infantry kill gives {-1, 25} and fails.
            m_CheckValues[0] = GameStatistics.m_KilledEnemies[(byte)GlobalVariables.Faction.Infantry] * -1;

            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[1] += GameStatistics.m_KilledEnemies[i];
            }
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.DontKillArcher)
        {
            // Uses the same layout as the infantry case, for archers; the trapper and horseman
            // cases below follow it too.
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.m_KilledEnemies[(byte)GlobalVariables.Faction.Archer] * -1;

            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[1] += GameStatistics.m_KilledEnemies[i];
            }
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.DontKillTrapper)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.m_KilledEnemies[(byte)GlobalVariables.Faction.Trapper] * -1;

            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[1] += GameStatistics.m_KilledEnemies[i];
            }
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.DontKillHorseman)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.m_KilledEnemies[(byte)GlobalVariables.Faction.Horseman] * -1;

            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[1] += GameStatistics.m_KilledEnemies[i];
            }
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustArrowDamage)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.DamageTakenFromArrowCount;
            // Arrow damage minus total damage is minus the non-arrow damage when the total
            // includes arrows. Example: 3 arrow hits out of 5 give {3, -2}.
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount - GameStatistics.TotalDamageTakenCount);
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.PureWarrior)
        {
            // Index 0 is the run's total kills, and index 1 is minus the total spell uses, so a
            // requisite of 0 there allows no spells.
            m_CheckValues = new float[2];
            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[0] += GameStatistics.m_KilledEnemies[i];
            }
            for (int i = 0; i < GameStatistics.m_UsedSpells.Length; i++)
            {
                m_CheckValues[1] += GameStatistics.m_UsedSpells[i];
            }
            m_CheckValues[1] *= -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.DontUseMeleeWeapon)
        {
            m_CheckValues = new float[2];
            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[0] += GameStatistics.m_KilledEnemies[i];
            }
            // Sword and axe kills are negated, so any melee kill pulls index 1 below zero.
            m_CheckValues[1] = (GameStatistics.KillBySwordCount + GameStatistics.KillByAxeCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.PureArcher)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.KillByBowCount;
            // Index 1 is minus the sword, axe, burning-horseman and fire-mass kill counts.
            m_CheckValues[1] = (GameStatistics.KillBySwordCount + GameStatistics.KillByAxeCount + GameStatistics.KillByBurningHorsemanCount + GameStatistics.KillByFireMassCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.FireballSpecialist)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.KillByFireMassCount;
            // Index 1 is fixed at 0, so index 0 alone decides the result whenever the requisite at
            // index 1 is at most 0.
            m_CheckValues[1] = 0;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.LightningSpecialist)
        {
            m_CheckValues = new float[2];
            // Uses the same layout as the previous case, counting burning-horseman kills at index
            // 0.
            m_CheckValues[0] = GameStatistics.KillByBurningHorsemanCount;
            m_CheckValues[1] = 0;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustObstacleDamage)
        {
            // Holds three entries: obstacle damage, minus all other damage with obstacle fire hits
            // left out of the fire count, and the run distance. This goal therefore needs three
            // requisite values.
            m_CheckValues = new float[3];
            m_CheckValues[0] = GameStatistics.DamageTakenFromObstacleCount;
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount + (GameStatistics.DamageTakenFromFireCount - GameStatistics.DamageTakenFromObstacleFire)+ GameStatistics.DamageTakenFromTrapCount + GameStatistics.DamageTakenFromInfantryCount + GameStatistics.DamageTakenFromHorsemanCount + GameStatistics.DamageTakenFromHorseWarriorCount) * -1;
            m_CheckValues[2] = GameStatistics.RunDistance;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustTrapDamage)
        {
            // The single-source damage goals below share one layout: index 0 counts hits from that
            // source, and index 1 is minus the hits from all other sources.
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.DamageTakenFromTrapCount;
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromFireCount + GameStatistics.DamageTakenFromHorsemanCount + GameStatistics.DamageTakenFromHorseWarriorCount + GameStatistics.DamageTakenFromInfantryCount + GameStatistics.DamageTakenFromObstacleCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustInfantryDamage)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.DamageTakenFromInfantryCount;
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromFireCount + GameStatistics.DamageTakenFromHorsemanCount + GameStatistics.DamageTakenFromHorseWarriorCount + GameStatistics.DamageTakenFromObstacleCount + GameStatistics.DamageTakenFromTrapCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustHorsemanDamage)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.DamageTakenFromHorsemanCount;
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromFireCount + GameStatistics.DamageTakenFromHorseWarriorCount + GameStatistics.DamageTakenFromInfantryCount + GameStatistics.DamageTakenFromObstacleCount + GameStatistics.DamageTakenFromTrapCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.JustHorseWarriorDamage)
        {
            m_CheckValues = new float[2];
            m_CheckValues[0] = GameStatistics.DamageTakenFromHorseWarriorCount;
            m_CheckValues[1] = (GameStatistics.DamageTakenFromArrowCount + GameStatistics.DamageTakenFromFireCount + GameStatistics.DamageTakenFromHorsemanCount + GameStatistics.DamageTakenFromInfantryCount + GameStatistics.DamageTakenFromObstacleCount + GameStatistics.DamageTakenFromTrapCount) * -1;
            return true;
        }
        else if (m_Goal == GlobalVariables.AchievementGoal.DontTakeAnyPowerup)
        {
            m_CheckValues = new float[2];
            // Index 0 is minus the powerups taken this run, and index 1 is the run's total kills.
            m_CheckValues[0] = GameStatistics.TakenPowerupCount * -1;

            for (int i = 0; i < GameStatistics.m_KilledEnemies.Length; i++)
            {
                m_CheckValues[1] += GameStatistics.m_KilledEnemies[i];
            }
            return true;
        }
        else
        {
            // For an unhandled goal m_CheckValues is left untouched, and Complete reports failure.
            return false;
        }
    }
}
