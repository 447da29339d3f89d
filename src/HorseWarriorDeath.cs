using UnityEngine;

/// <summary>
/// Death state for a mounted warrior; the horse slides to a stop or keeps moving, then the body
/// returns to the pool after the pooling time.
/// </summary>
public class HorseWarriorDeath : DeathBase
{
	private HorseWarrior m_HorseWarrior; 	
	
	private HorseWarriorMove m_HorseWarriorMove; 
	
	private HorseWarriorAttack m_HorseWarriorAttack; 
	
	// These values determine the speed of the enemy to stop.
	[HideInInspector]
	private float m_DragTime = 1.5f; // Time
	[HideInInspector]
	private float m_ElapsedTime;  // Time
	[HideInInspector]
	private float m_HorseMoveTime = 5f;
	
	
	[HideInInspector]
	public string 
		m_HorseDeathAnimation, 	m_EnemyUnhorseAnimation,
		m_EnemyDeathFrontAnimation, m_EnemyRidingAnimation;
	
	[HideInInspector]
	private bool m_IsAnimationStarted; // This will be true if the death animation begins.
	
	private float m_Speed; // We will keep the last moveSpeed in this variable. We need this.

	[HideInInspector]
	private Vector3 m_DragOrientation; 	// The direction of the enemy when stopping.
	                                        // If the enemy is frozen with ice ball. It will become this player.

	public override void Start (){
		base.Start();
		
		m_HorseWarrior = MY_TRANSFORM.GetComponent<HorseWarrior>();
		
		m_EnemyBase = m_HorseWarrior;
		
		m_HorseWarriorMove = MY_TRANSFORM.GetComponent<HorseWarriorMove>();
		
		m_HorseWarriorAttack = MY_TRANSFORM.GetComponent<HorseWarriorAttack>();
	}
	
	public override void Enter (){
		
		// We will stop the horse particles.	
		m_HorseWarriorMove.m_DustPS.Stop();
		m_HorseWarriorMove.m_SmallStonePS.Stop();	

		base.Enter();
		
		// Captured before any branch so both slowdowns in Execute lerp from the speed at the
		// moment of death.
		m_Speed = m_HorseWarrior.m_MoveSpeed;
		
		m_DragOrientation = Vector3.forward;
		
		// If it is frozen, only the horse's control will be death state.
		if (m_EnemyBase.m_IsFrozen){
			m_HorseWarrior.m_IsHorseDeath = true;
			// A frozen enemy is pushed along the player's facing, not its own forward, and skips
			// all animations, sounds and blood.
			m_DragOrientation = GlobalVariables.m_PlayerTransform.forward;
			return;
		}	
		
		// If the horse dies,
		if(m_HorseWarrior.m_IsHorseDeath){
			// The horse's dying animation will be played.

			if(m_HorseDeathSound != null){
				m_HorseDeathSound.PlayWithoutAnyRestriction();	
			}
			
			m_HorseWarrior.m_Animation.CrossFade(m_HorseDeathAnimation);
			m_HorseWarrior.m_MountedManAnimation.CrossFade(m_EnemyUnhorseAnimation);

			// If he was not burned or hit by magic, 
			if(m_EnemyBase.m_DeathType != DeathTypes.ByBurningHorseman && 
			   m_EnemyBase.m_DeathType != DeathTypes.ByFire &&
			   m_EnemyBase.m_DeathType != DeathTypes.ByFireMass){

				// Blood spill from horse center node.
				BloodSplash(m_EnemyBase.m_HorseBloodEmitterNodes[m_EnemyBase.m_CurrentBloodEmitterNode] );
			}
		}
		else{
			// If it has been hit by a sword or an axe,
			if(m_EnemyBase.m_DeathType == DeathTypes.ByAxe || m_EnemyBase.m_DeathType == DeathTypes.BySword){
				// Ragdoll energy is applied to the horseman.
				CreateRagdoll ();
				// Parenting the ragdoll to the saddle body makes the fallen rider travel with the
				// still-moving horse.
				m_RagdollTransform.parent = m_HorseWarrior.m_SaddleRigidBody.transform;
				// The animated rider is hidden while the ragdoll stands in for it; Exit
				// reactivates it.
				m_EnemyTransform.gameObject.SetActive(false);
			}
			// Otherwise
			else{
				if(m_EnemyDeathSound != null){
					m_EnemyDeathSound.PlayWithoutAnyRestriction();
				}
				if(m_BloodSound != null){
					m_BloodSound.PlayWithoutAnyRestriction();	
				}
				
				m_HorseWarrior.m_MountedManAnimation.CrossFade(m_EnemyDeathFrontAnimation);
				// The speed of the horseman falling is slowed a little.
				m_HorseWarrior.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 0.5f;
				
				BloodSplash(m_EnemyBase.m_BloodEmitterNodes[m_EnemyBase.m_CurrentBloodEmitterNode] );
			}
		}		
	}
	
	public override void Execute(){
		base.Execute();
		
		// If the horse is dying,
		if(m_HorseWarrior.m_IsHorseDeath){
			// The horse is slowed down depending on the time and stops.
			m_ElapsedTime+= Time.deltaTime / m_DragTime;
			// The lerp factor is elapsed/1.5, so speed reaches zero after about 2.25 s; the bound
			// of 1.5 only stops further translation once the factor exceeds it.
			if(m_ElapsedTime <= m_DragTime){
				m_HorseWarrior.m_MoveSpeed = Mathf.Lerp(m_Speed, 0, m_ElapsedTime);		
				
				MY_TRANSFORM.Translate(m_DragOrientation * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_HorseWarrior.m_MoveSpeed);
			}	
		}
		else{
			// If the horse isn't die it moves regularly.
			m_ElapsedTime+= Time.deltaTime / m_HorseMoveTime;
			// With m_HorseMoveTime 5 the speed hits zero after 25 s, as the factor passes 1 at 5 ×
			// 5 seconds.
			if(m_ElapsedTime <= m_HorseMoveTime){
				m_HorseWarrior.m_MoveSpeed = Mathf.Lerp(m_Speed, 0, m_ElapsedTime);	
				
				m_HorseWarriorMove.Execute();
			}
		}
		
		// We subtract the dead body from the game world and recycle it.
		if(m_PoolingElapsedTime >= m_EnemyBase.m_PoolingTime){
			// Exit must run before pooling so every flag and counter is reset for the next spawn.
			Exit();
			ObjectPool.AddTheEnemyToPool(m_HorseWarrior);
		}
	}
	
	public override void Exit (){
		m_HorseWarrior.m_ElapsedLifeTime = 0;
		m_HorseWarriorMove.m_IsRoadLimitSetted = false;
		m_HorseWarriorAttack.m_IsAttackComplete = false;
		m_ElapsedTime=0;
		m_PoolingElapsedTime = 0;
		m_HorseWarrior.m_IsStartPooling = false;
		// Undoes the 0.5 fall speed set in Enter, otherwise a reused enemy would replay the fall
		// at half speed.
		m_HorseWarrior.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 1f;
		m_HorseWarrior.m_DamageTaken=0;	
		m_HorseWarrior.m_IsFrozen = false;	
		m_HorseWarrior.m_IsHorseDeath = false;
		base.Exit();

		// Reactivation pairs with the deactivation done for sword and axe ragdolls.
		m_EnemyTransform.gameObject.SetActive(true);			
	}
}
