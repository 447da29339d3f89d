using UnityEngine;

using System.Collections.Generic;//Added for list

using System.IO;//Added for file reading

using System;//Used to dateTime

/// <summary>
/// Lifetime play counters, kept across runs.
/// </summary>
public class StatisticsData
{
    //kills
    public int[] m_TotalKilledEnemies = new int[Enum.GetNames(typeof(EnemySubType)).Length];//includes all kind of enemies
    public int m_TotalKillByFire;
    public int m_TotalKillByTrap;
    public int m_TotalKillBySword;
    public int m_TotalKillByAxe;
    public int m_TotalKillByBow;
    public int m_TotalKillByFireMass;
    public int m_TotalKillByLightingHorseman;
    public int m_TotalFrozenEnemy;//total kill
    public int m_TotalBehead;//total kill and hit
    public int m_MaxBeheadInOneRun;
    public int m_MaxKillInOneRun;
    public int m_MaxComboInOneRun;
    public int m_TotalMiss;//arrow not kill the enemy

    //spell
    public int[] m_TotalUsedSpell = new int[Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length];

    //rate
    public float m_AvarageKillRate;
    public int m_MaxKillRate;

    //session
    public int m_SessionCount;

    //meter
    public float m_TotalRunDistance;
    public float m_MaxRunDistanceInOneRun;

    //score
    public int m_TotalScore;
    public int m_MaxScoreInOneRun;
    
    //die
    public int m_FellIntoTrap;
    public int m_FellIntoFire;
    
    
    
    public StatisticsData()
    {
        // These replace the field-initializer arrays with arrays sized by the enums' count members
        // rather than by their name counts, so the initializer lengths are never used. SpellTypes.None
        // is last, so its value is the number of spells.
        m_TotalKilledEnemies = new int[(int)(EnemySubType.NumberOfSubsEnemyTypes)];
        m_TotalUsedSpell = new int[(int)(GlobalVariables.SpellTypes.None)];
    }
    
    
    
    
    
}
