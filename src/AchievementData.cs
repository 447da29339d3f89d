/*
 * Keeps every achievement and sorts them into hidden, revealed, completed and non-activatable
 * groups by state. The constructor sets up three active achievements, keeping their ids both in an
 * array and in a set. A parallel array of zero start values goes with them, which
 * AchievementBase.SetStartValue reads by matching index. FindAchievementStates clears the groups,
 * puts each achievement into at most one of them, then copies each group's ids into a fresh public
 * array.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementData
{
    public Achievements m_Achievements;

    private HashSet<int> _HiddenAchievements;
    private HashSet<int> _RevealedAchievements;
    private HashSet<int> _CompletedAchievements;
    private HashSet<int> _NonActivatableAchievements;
    /// <summary>
    /// Holds the same ids as m_ActiveAchievements for fast membership checks; the two must stay in
    /// step.
    /// </summary>
    public HashSet<int> m_ActiveAchievementsSet;

    public int[] m_HiddenAchievementIndexes;
    public int[] m_RevealedAchievementIndexes;
    public int[] m_CompletedAchievementIndexes;
    public int[] m_NonActivatableAchievementIndexes;

    public int[] m_ActiveAchievements;
    /// <summary>
    /// Baselines parallel to m_ActiveAchievements: entry i belongs to the achievement at index i.
    /// </summary>
    public float[] m_ActiveAchievementStartValues;

    public AchievementData()
    {
        m_Achievements = new Achievements();

        _HiddenAchievements = new HashSet<int>();
        _RevealedAchievements = new HashSet<int>();
        _CompletedAchievements = new HashSet<int>();
        _NonActivatableAchievements = new HashSet<int>();
        
        m_ActiveAchievementsSet = new HashSet<int>();

        m_ActiveAchievements = new int[3] { (int)GlobalVariables.AchievementTypes.PureArcher, 
                                                (int)GlobalVariables.AchievementTypes.PureWarrior,
                                                (int)GlobalVariables.AchievementTypes.SingleBehead1};
        m_ActiveAchievementsSet.Add((int)GlobalVariables.AchievementTypes.PureArcher);
        m_ActiveAchievementsSet.Add((int)GlobalVariables.AchievementTypes.PureWarrior);
        m_ActiveAchievementsSet.Add((int)GlobalVariables.AchievementTypes.SingleBehead1);

        // Sized from m_ActiveAchievements so every active slot has a baseline; each starts at 0.
        m_ActiveAchievementStartValues = new float[m_ActiveAchievements.Length];
        for (int i = 0; i < m_ActiveAchievementStartValues.Length; i++)
        {
            m_ActiveAchievementStartValues[i] = 0;
        }
    }

    /// <summary>
    /// Field reused as scratch for the id tested in the reveal branch.
    /// </summary>
    int _RevealAchievementIndex;
    /// <summary>
    /// Must be called again after states change, since the public index arrays are snapshots
    /// rebuilt only here.
    /// </summary>
    public void FindAchievementStates()
    {
        _NonActivatableAchievements.Clear();
        _HiddenAchievements.Clear();
        _RevealedAchievements.Clear();
        _CompletedAchievements.Clear();

        foreach (AchievementBase achievement in m_Achievements.m_AllAchievements)
        {
            // Non-activatable achievements go only into their own group, whatever their state.
            if(!achievement.m_IsActivatable)
            {
                // Each id is the achievement type's byte value, the same index Reveal uses into
                // m_AllAchievements.
                _NonActivatableAchievements.Add((byte)achievement.m_Type);
                continue;
            }

            if (achievement.m_State == GlobalVariables.AchievementStates.None)
            {
                _HiddenAchievements.Add((byte)achievement.m_Type);
            }
            else if (achievement.m_State == GlobalVariables.AchievementStates.RevealNotSended || achievement.m_State == GlobalVariables.AchievementStates.RevealSended)
            {
                _RevealAchievementIndex = ((byte)achievement.m_Type);
                // Revealed achievements that already hold an active slot are left out of the
                // revealed group.
                if (!m_ActiveAchievementsSet.Contains(_RevealAchievementIndex))
                {
                    _RevealedAchievements.Add((byte)achievement.m_Type);
                }
            }
            else if (achievement.m_State == GlobalVariables.AchievementStates.CompleteNotSended || achievement.m_State == GlobalVariables.AchievementStates.CompleteSended)
            {
                _CompletedAchievements.Add((byte)achievement.m_Type);
            }
        }

        // Arrays are sized from the set counts, and ids are copied in the set's enumeration order,
        // which HashSet does not promise to keep sorted.
        m_HiddenAchievementIndexes = new int[_HiddenAchievements.Count];
        m_RevealedAchievementIndexes = new int[_RevealedAchievements.Count];
        m_CompletedAchievementIndexes = new int[_CompletedAchievements.Count];
        m_NonActivatableAchievementIndexes = new int[_NonActivatableAchievements.Count];

        int _HiddenAchievementsIter = 0;
        foreach (int number in _HiddenAchievements)
        {
            m_HiddenAchievementIndexes[_HiddenAchievementsIter] = number;
            _HiddenAchievementsIter++;
        }

        int _RevealedAchievementsIter = 0;
        foreach (int number in _RevealedAchievements)
        {
            m_RevealedAchievementIndexes[_RevealedAchievementsIter] = number;
            _RevealedAchievementsIter++;
        }

        int _CompletedAchievementsIter = 0;
        foreach (int number in _CompletedAchievements)
        {
            m_CompletedAchievementIndexes[_CompletedAchievementsIter] = number;
            _CompletedAchievementsIter++;
        }

        int _NonActivatableAchievementsIter = 0;
        foreach (int number in _NonActivatableAchievements)
        {
            m_NonActivatableAchievementIndexes[_NonActivatableAchievementsIter] = number;
            _NonActivatableAchievementsIter++;
        }
    }
    
}
