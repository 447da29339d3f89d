/*
 * Kills the horseman when the player's sword layer enters its trigger, but only if this enemy's
 * attack has not already hit the player, it is alive, and CheckRunnerState passes. The state
 * manager and horseman are taken from the transform three parents up. Death returns early once
 * m_IsEnemyAlive is false, so repeated triggers do nothing. It marks the rider dead and the horse
 * alive, then switches the state manager to Dead.
 */
using UnityEngine;

public class HorsemanTriggerDetection : TriggerDetectionBase
{
	private Horseman m_Horseman;

	public override void Start()
	{
		m_StateManager = transform.parent.parent.parent.GetComponent<StateManager>();
		m_Horseman = transform.parent.parent.parent.GetComponent<Horseman>();
		m_EnemyBase = m_Horseman;

		GetHitAndBloodSound();
	}

	public override void OnTriggerEnter(Collider col)
	{
		if (!m_AttackBase.m_IsHitThePlayer)
		{
			if (col.gameObject.layer == m_PlayerSwordLayer)
			{
				if (m_Horseman.m_IsEnemyAlive && CheckRunnerState())
				{
					if (m_HitSound == null)
						GetHitAndBloodSound();

					if (m_HitSound)
						m_HitSound.PlayWithoutAnyRestriction();

					if (!m_EnemyBase.m_IsFrozen && m_BloodSound)
						m_BloodSound.PlayWithoutAnyRestriction();
				
					FindNearestBloodEmitterNode();
					Death();
				}
			}
		}
	}

	public override void Death()
	{
		if (!m_Horseman.m_IsEnemyAlive)
			return;

		m_Horseman.m_IsEnemyAlive = false;
		m_Horseman.m_IsHorsemanDeath = true;
		m_Horseman.m_IsHorseDeath = false;
		ExecuteGameStatistics();
		Drain();
		m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
	}
}
