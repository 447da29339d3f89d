using UnityEngine;

public class HMEnemyHorseTriggerDetection : TriggerDetectionBase
{	
	private Horseman m_Horseman;
	
	public override void Start(){	
		
		// This trigger is on the horse, a direct child of the enemy root.
		m_StateManager = this.transform.parent.GetComponent<StateManager>();
		
		m_Horseman = this.transform.parent.GetComponent<Horseman>();
		
		m_EnemyBase = m_Horseman;
		
		GetHitAndBloodSound();
	}
	
	public override void OnTriggerEnter(Collider col) {	
		// If the horseman hasn't hit the player, if the layer of the contact part is the sword layer, 
		// if the enemy is not dead and if it is Running.
		if(!m_AttackBase.m_IsHitThePlayer &&
		   col.gameObject.layer == m_PlayerSwordLayer 
		   && m_Horseman.m_IsEnemyAlive
		   && CheckRunnerState()
		   ){
			
			// We play the sound of the sword hit,
			if(m_HitSound == null){
				GetHitAndBloodSound();
			}
			if(m_HitSound != null){
				m_HitSound.PlayWithoutAnyRestriction();	
			}			
			if(!m_EnemyBase.m_IsFrozen && m_BloodSound != null){
				m_BloodSound.PlayWithoutAnyRestriction();	
			}
			
			FindNearestHorseBloodEmitterNode();
			
			Death();
		}	
	}
	
	public override void Death(){		
		// If the enemy isn't dead
		if(!m_Horseman.m_IsEnemyAlive){		
			return;					
		}	
		
		// A single hit on the horse kills it; the rider's flag is cleared so Death plays the horse
		// branch.
		m_Horseman.m_IsEnemyAlive = false;	

		m_Horseman.m_IsHorsemanDeath = false;
		
		m_Horseman.m_IsHorseDeath = true;
		
		ExecuteGameStatistics();
		
		Drain();

		m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
	}		
}
