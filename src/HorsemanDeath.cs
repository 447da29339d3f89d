using UnityEngine;

public class HorsemanDeath : DeathBase
{
	private Horseman m_Horseman; 	
	
	private HorsemanMove m_HorsemanMove; 

	private HorsemanAttackPreparation _HAP; // For stopping of charge sound.

	[HideInInspector]
	private float 
	     m_HorseMoveTime = 5f,
	     m_ElapsedTime;
	
	public string 
	m_HorseDeathAnimation, 	m_EnemyUnhorseAnimation,
	m_EnemyDeathBackAnimation, m_EnemyDeathFrontAnimation;

	[HideInInspector]
	private float	m_Speed; // We will keep the last moveSpeed in this variable. We need this.
	
	public override void Start (){		
		base.Start();
		
		m_Horseman = MY_TRANSFORM.GetComponent<Horseman>();

		m_EnemyBase = m_Horseman;

		m_HorsemanMove = MY_TRANSFORM.GetComponent<HorsemanMove>();
		
		_HAP = MY_TRANSFORM.GetComponent<HorsemanAttackPreparation>();
	}
	
	public override void Enter (){

		if(_HAP.m_ChargeSound != null){
			// The charge sound may still be playing when death comes, so it is stopped here.
			_HAP.m_ChargeSound.Stop();
		}
		
		// We stop the horse particles.	
		m_HorsemanMove.m_DustPS.Stop();
		m_HorsemanMove.m_SmallStonePS.Stop();
		
		base.Enter();
		
		m_Speed = m_Horseman.m_MoveSpeed;

		// If it is frozen, only the horse's control will be death state.
		if(m_EnemyBase.m_IsFrozen){
			// Frozen enemies skip every animation and effect; only the horse is marked dead.
			m_Horseman.m_IsHorseDeath = true;
			return;
		}
		
		// If the horse dies,
		if(m_Horseman.m_IsHorseDeath){
			// The horse's dying animation will be played.
			if(m_HorseDeathSound != null){
				m_HorseDeathSound.PlayWithoutAnyRestriction();				
			}		
			m_Horseman.m_Animation.CrossFade(m_HorseDeathAnimation);
			m_Horseman.m_MountedManAnimation.CrossFade(m_EnemyUnhorseAnimation);
			
			// If he was not burned or hit by magic, 
			if(m_Horseman.m_DeathType != DeathTypes.ByBurningHorseman && 
			   m_Horseman.m_DeathType != DeathTypes.ByFire &&
			   m_Horseman.m_DeathType != DeathTypes.ByFireMass){				
				// Blood spill from horse center node.
				BloodSplash(m_EnemyBase.m_HorseBloodEmitterNodes[m_Horseman.m_CurrentBloodEmitterNode] );
			}				
		}
		else{
			// If it has been hit by a sword or an axe,
			if(m_EnemyBase.m_DeathType == DeathTypes.ByAxe || m_EnemyBase.m_DeathType == DeathTypes.BySword){
				// Ragdoll energy is applied to the horseman.
				CreateRagdoll();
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
				m_Horseman.m_MountedManAnimation.CrossFade(m_EnemyDeathFrontAnimation);
				// The speed of the horseman falling is slowed a little.
				m_Horseman.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 0.5f;				
				BloodSplash(m_EnemyBase.m_BloodEmitterNodes[m_EnemyBase.m_CurrentBloodEmitterNode] );
			}
		}		
	}
	
	public override void Execute (){
		base.Execute();
		
		// If the horse is not dying and the player hit by a bow, the horse will got slightly in the same direction a little while.
		if(!m_Horseman.m_IsHorseDeath && m_EnemyBase.m_DeathType == DeathTypes.ByBow){
			// The horse is slowed down depending on the time and stops.
			m_ElapsedTime+= Time.deltaTime / m_HorseMoveTime;
			if(m_ElapsedTime <= m_HorseMoveTime){
				m_Horseman.m_MoveSpeed = Mathf.Lerp(m_Speed, 0, m_ElapsedTime);		
				
				m_HorsemanMove.Execute();
			}
		}
		
		// We subtract the dead body from the game world and recycle it.
		if(m_PoolingElapsedTime >= m_EnemyBase.m_PoolingTime){
			Exit();
			ObjectPool.AddTheEnemyToPool(m_Horseman);
		}
	}
	
	public override void Exit (){
		
		m_HorsemanMove.m_IsRoadLimitSetted = false;

		m_ElapsedTime=0;
		m_PoolingElapsedTime = 0;
		m_Horseman.m_IsStartPooling = false;
		// Both fall clips are reset, though Enter slows only the front one.
		m_Horseman.m_MountedManAnimation[m_EnemyDeathBackAnimation].speed = 1f;
		m_Horseman.m_MountedManAnimation[m_EnemyDeathFrontAnimation].speed = 1f;
		m_Horseman.m_IsHorseDeath = false;
		m_Horseman.m_IsHorsemanDeath = false;
		
		base.Exit();
		
		m_EnemyTransform.gameObject.SetActive(true);			
	}
}
