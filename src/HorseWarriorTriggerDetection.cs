using UnityEngine;

public class HorseWarriorTriggerDetection : TriggerDetectionBase
{	
	private HorseWarrior m_HorseWarrior;

	private DamageTakenBase m_DamageTakenBase;
	
	public override void Start (){
		
		// Assumes the collider sits three levels below the object holding StateManager,
		// HorseWarrior and DamageTakenBase.
		m_StateManager = this.transform.parent.parent.parent.GetComponent<StateManager>();
		
		m_HorseWarrior = this.transform.parent.parent.parent.GetComponent<HorseWarrior>();
		
		m_DamageTakenBase = this.transform.parent.parent.parent.GetComponent<DamageTakenBase>();
		
		m_EnemyBase = m_HorseWarrior;
		
		GetHitAndBloodSound();
	}
	
	public override void Update (){
		base.Update();
	}
	
	public override void OnTriggerEnter(Collider col) {	
		
		// If the layer of the contact part is the sword layer, if the enemy is not dead, 
		// if it is not in DamageTaken state and if it is Running.
		if(col.gameObject.layer == m_PlayerSwordLayer
		   && m_HorseWarrior.m_IsEnemyAlive
		   && !m_DamageTakenBase.m_IsActive
		   && !m_HorseWarrior.m_ApplyingDamage
		   && CheckRunnerState()
		   ){
			
			// We play the sound of the sword hit,
			if(m_HitSound == null){
				GetHitAndBloodSound();
			}
			if(m_HitSound != null){
				m_HitSound.PlayWithoutAnyRestriction();	
			}
			// Frozen enemies get the hit sound but no blood sound.
			if(!m_EnemyBase.m_IsFrozen && m_BloodSound != null){
				m_BloodSound.PlayWithoutAnyRestriction();	
			}			
			
			m_HorseWarrior.m_ApplyingDamage = true;	
			
			// The node closest to the blood is determined.
			FindNearestBloodEmitterNode();
			
			Death();
		}	
	}
	
	public override void Death(){		
		// If the enemy isn't dead and the enemy isn't in DamaTaken state,
		if(!m_HorseWarrior.m_IsEnemyAlive || m_DamageTakenBase.m_IsActive){		
			return;					
		}	
		
		// The counter keeping the number of damages is incremented.
		m_HorseWarrior.m_DamageTaken++;	
		
		// Sword hits always mark the rider as the casualty, not the horse.
		m_HorseWarrior.m_IsHorseDeath = false;
		
		// Each hit costs one point; the enemy dies on the hit that brings the count to
		// m_DamageTakenLimit.
		if(m_HorseWarrior.m_DamageTaken >= m_HorseWarrior.m_DamageTakenLimit){
			// If the number of damages is greater than or equal to the given limit, the enemy is dead.
			Drain();
			m_HorseWarrior.m_IsEnemyAlive = false;
			ExecuteGameStatistics();
			m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
		}
		else{
			// If it is still alive, it takes damage. The enemy goes to the DamageTaken state.
			BloodSplash();
			
			m_StateManager.ChangeState(GlobalVariables.AIStates.DamageTaken);
		}
	}	
}
