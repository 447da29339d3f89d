/*
 * Handles a player sword hitting a horse warrior's horse collider. A hit plays the hit and blood
 * sounds, marks the warrior as applying damage, picks the nearest horse blood node and calls
 * Death. Death counts hits against the warrior's limit: at the limit it sends the state manager to
 * Dead, below it to DamageTaken. The shared m_ApplyingDamage flag, which HorseWarrior clears after
 * a short delay, blocks further hits while one is being handled.
 */
using UnityEngine;

public class HWEnemyHorseTriggerDetection : TriggerDetectionBase 
{
    private HorseWarrior m_HorseWarrior;
    private DamageTakenBase m_DamageTakenBase;

    public override void Start()
    {
        // The collider sits on a child, so the state manager, warrior and damage component are
        // read from the immediate parent.
        m_StateManager = transform.parent.GetComponent<StateManager>();
        m_HorseWarrior = transform.parent.GetComponent<HorseWarrior>();
        m_DamageTakenBase = transform.parent.GetComponent<DamageTakenBase>();

		m_EnemyBase = m_HorseWarrior;

		GetHitAndBloodSound();
    }

    public override void OnTriggerEnter(Collider col)
    {
        // A hit counts only from the player's sword layer, while the warrior lives, is not in its
        // damage-taken state, has no earlier hit still being applied, and CheckRunnerState passes.
        if (col.gameObject.layer == m_PlayerSwordLayer && m_HorseWarrior.m_IsEnemyAlive && !m_DamageTakenBase.m_IsActive && !m_HorseWarrior.m_ApplyingDamage && CheckRunnerState())
        {
            // Sounds are fetched again here in case Start ran before they were available.
            if (m_HitSound == null)
            {
                GetHitAndBloodSound();
            }
            if (m_HitSound != null)
            {
                m_HitSound.PlayWithoutAnyRestriction();
            }
			if(!m_EnemyBase.m_IsFrozen)
			{
				if(m_BloodSound != null)
				{
					m_BloodSound.PlayWithoutAnyRestriction();
				}
			}
			
			// Set before Death so further triggers in the next frames are ignored until
			// HorseWarrior.Update clears the flag.
			m_HorseWarrior.m_ApplyingDamage = true;
            
            FindNearestHorseBloodEmitterNode();
            Death();
        }
    }

    public override void Death()
    { 
        if (!m_HorseWarrior.m_IsEnemyAlive || m_DamageTakenBase.m_IsActive)
        {
            return;
        }
        else
        { 
            m_HorseWarrior.m_DamageTaken++;
			
			// Set on every hit and reset only on the non-fatal branch, so it stays true when the
			// horse dies.
			m_HorseWarrior.m_IsHorseDeath = true;

            // Example: with a limit of 3, hits one and two go to DamageTaken, and the third drains
            // and kills.
            if (m_HorseWarrior.m_DamageTaken >= m_HorseWarrior.m_DamageTakenLimit)
            {
                Drain();

                m_HorseWarrior.m_IsEnemyAlive = false;

                ExecuteGameStatistics();
                m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
            }
            else
            {
                BloodSplash();
				
				m_HorseWarrior.m_IsHorseDeath = false;
				
                m_StateManager.ChangeState(GlobalVariables.AIStates.DamageTaken);
            }
         }
    }
}
