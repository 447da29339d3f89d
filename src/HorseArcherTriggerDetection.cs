/*
 * Kills a horse archer's rider with one sword hit. The collider sits three levels below the
 * archer. A qualifying trigger plays the sounds, picks the nearest rider blood node and calls
 * Death, which marks the rider dead with the horse alive and moves the state manager to Dead.
 */
using UnityEngine;

public class HorseArcherTriggerDetection : TriggerDetectionBase 
{
    private HorseArcher m_HorseArcher;

    public override void Start()
    {
        // Components live on the archer three parents above this collider.
        m_StateManager = transform.parent.parent.parent.GetComponent<StateManager>();
        m_HorseArcher = transform.parent.parent.parent.GetComponent<HorseArcher>();

		m_EnemyBase = m_HorseArcher;

		GetHitAndBloodSound();
    }

    public override void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.layer == m_PlayerSwordLayer && m_HorseArcher.m_IsEnemyAlive && CheckRunnerState())
        {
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
            
            FindNearestBloodEmitterNode();
            Death();
        }
    }

    public override void Death()
    {
        if (!m_HorseArcher.m_IsEnemyAlive)
        {
            return;
        }

        m_HorseArcher.m_IsEnemyAlive = false;
		
		m_HorseArcher.m_IsHorseArcherDeath = true;
		// Sends HorseArcherDeath down the rider-death path rather than the horse-death slide.
		m_HorseArcher.m_IsHorseDeath = false;
        ExecuteGameStatistics();

        Drain();
        m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
    }
}
