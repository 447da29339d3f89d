/*
 * Runs the horse archer's dead state. Enter stops the dust effects and picks a death presentation
 * from the frozen, horse-death and death-type flags. Execute slows the horse to a stop, either
 * sliding it along a fixed direction or letting HorseArcherMove keep driving it. Once the base
 * pooling time has elapsed, Exit resets the flags and the archer goes back to the object pool.
 */
using UnityEngine;

/// <summary>
/// HorseArcherDeath
/// </summary>
public class HorseArcherDeath : DeathBase
{
	private HorseArcher m_HorseArcher;
	private HorseArcherMove m_HorseArcherMove;
	
	private float m_ElapsedTime;
	public string m_HorseDeathAnimation;
	/// <summary>
	/// Used both as the divisor of each frame's progress step and as its upper bound in Execute.
	/// </summary>
	private float m_DragTime = 1.5f;
	
	private float m_HorseMoveTime = 5.0f;
	
	public string m_EnemyUnhorseAnimation;
	public string m_EnemyDeathFrontAnimation;
	
	private float m_Speed;
	private Vector3 m_DragOrientation;

	public override void Start()
	{
		base.Start();
		
		m_HorseArcher = MY_TRANSFORM.GetComponent<HorseArcher>();
		m_EnemyBase = m_HorseArcher;

		m_HorseArcherMove = MY_TRANSFORM.GetComponent<HorseArcherMove>();
	}

    public override void Enter()
    {
		m_HorseArcherMove.m_DustPS.Stop();
		m_HorseArcherMove.m_SmallStonePS.Stop();

		base.Enter();
		
		// Default slide is along local forward; frozen archers use the player's forward instead
		// and are forced onto the horse-death slide in Execute.
		m_DragOrientation = Vector3.forward;
		m_Speed = m_HorseArcher.m_MoveSpeed;
		
		if(m_EnemyBase.m_IsFrozen)
		{
			m_DragOrientation = GlobalVariables.m_PlayerTransform.forward;
			m_HorseArcher.m_IsHorseDeath = true;
		}
		else if(m_HorseArcher.m_IsHorseDeath)
		{
			m_HorseArcher.m_Animation.CrossFade( m_HorseDeathAnimation );
			m_HorseArcher.m_MountedManAnimation.CrossFade(m_EnemyUnhorseAnimation);
			// Fire deaths skip the horse death sound and the blood splash.
			if(m_HorseArcher.m_DeathType != DeathTypes.ByFire 
				&& m_HorseArcher.m_DeathType != DeathTypes.ByFireMass
				&& m_HorseArcher.m_DeathType != DeathTypes.ByBurningHorseman)
			{
				if(m_HorseDeathSound != null)
				{
						m_HorseDeathSound.PlayWithoutAnyRestriction();
				}
				// The node index was chosen earlier by the trigger's nearest-node search.
				BloodSplash( m_EnemyBase.m_HorseBloodEmitterNodes[ m_EnemyBase.m_CurrentBloodEmitterNode ] );
			}
		}
		else
		{
				// Rider dead while the horse survives: unfrozen axe or sword deaths swap in a
				// ragdoll; every other case plays the front death animation at half speed with
				// sound and blood.
				if(m_EnemyBase.m_DeathType == DeathTypes.ByAxe || m_EnemyBase.m_DeathType == DeathTypes.BySword)
				{
						if(!m_EnemyBase.m_IsFrozen)
						{
								CreateRagdoll();
								// Parenting to the saddle keeps the ragdoll carried along with the
								// still-moving horse.
								m_RagdollTransform.parent = m_HorseArcher.m_SaddleRigidBody.transform;
								
								// Hides the animated rider so only the ragdoll shows; Exit
								// reactivates it.
								m_EnemyTransform.gameObject.SetActive(false);
						}
						else
						{
							if(m_EnemyDeathSound != null)
							{
								m_EnemyDeathSound.PlayWithoutAnyRestriction();
							}
							if(m_BloodSound != null)
							{
								m_BloodSound.PlayWithoutAnyRestriction();
							}
							
							m_HorseArcher.m_MountedManAnimation.CrossFade(m_EnemyDeathFrontAnimation);
							
							// Half speed slows the death animation; Exit restores it to 1.
							m_HorseArcher.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 0.5f;
							
							BloodSplash( m_EnemyBase.m_BloodEmitterNodes[ m_EnemyBase.m_CurrentBloodEmitterNode ] );
						}
				}
				else
				{
						if(m_EnemyDeathSound != null)
						{
								m_EnemyDeathSound.PlayWithoutAnyRestriction();
						}
						if(m_BloodSound != null)
						{
								m_BloodSound.PlayWithoutAnyRestriction();
						}
						
						m_HorseArcher.m_MountedManAnimation.CrossFade(m_EnemyDeathFrontAnimation);
						
						m_HorseArcher.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 0.5f;
						
						BloodSplash( m_EnemyBase.m_BloodEmitterNodes[ m_EnemyBase.m_CurrentBloodEmitterNode ] );
				}
		}
    }

    public override void Execute()
    {
		base.Execute();
		
		if(m_HorseArcher.m_IsHorseDeath)
		{
			// Dividing by m_DragTime makes the Lerp reach zero speed after m_DragTime seconds;
			// with 1.5 s, after 0.75 s progress is 0.5 and speed is half the entry speed.
			m_ElapsedTime += Time.deltaTime / m_DragTime;
			if(m_ElapsedTime <= m_DragTime)
			{
					m_HorseArcher.m_MoveSpeed = Mathf.Lerp(m_Speed, 0, m_ElapsedTime);
					
					MY_TRANSFORM.Translate( m_DragOrientation * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_HorseArcher.m_MoveSpeed );
			}
		}
		else
		{
			// Horse outlives its rider: speed eases to zero over m_HorseMoveTime seconds while
			// HorseArcherMove keeps steering the horse.
			m_ElapsedTime += Time.deltaTime / m_HorseMoveTime;
			if(m_ElapsedTime <= m_HorseMoveTime)
			{
				m_HorseArcher.m_MoveSpeed = Mathf.Lerp(m_Speed, 0, m_ElapsedTime);
				
				m_HorseArcherMove.Execute();
			}
		}
		
		// m_PoolingElapsedTime is advanced by the base class; reaching the enemy's pooling time
		// ends the state and pools the archer.
		if(m_PoolingElapsedTime >= m_EnemyBase.m_PoolingTime)
		{
			Exit();
			ObjectPool.AddTheEnemyToPool(m_HorseArcher);
		}
    }
	
	public override void Exit()
	{
		// Cleared so the move state works out its road limits again when the archer is reused.
		m_HorseArcherMove.m_IsRoadLimitSetted = false;
		
		m_ElapsedTime = 0;
		m_PoolingElapsedTime = 0;
		m_EnemyBase.m_IsStartPooling = false;
			
		m_HorseArcher.m_IsStartPooling = false;
		
		// Undoes the half speed set in Enter.
		m_HorseArcher.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 1.0f;
		
		m_HorseArcher.m_IsHorseDeath = false;
		
		m_HorseArcher.m_IsHorseArcherDeath = false;
		
		base.Exit();
		
		// Re-enables the rider that was hidden when a ragdoll was created.
		m_EnemyTransform.gameObject.SetActive(true);
	}
}
