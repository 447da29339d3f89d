using UnityEngine;

/// <summary>
/// Resets attack and damage state once pooling starts, after the player has passed.
/// </summary>
public class HorseWarriorPlayerPassed : PlayerPassedBase
{	
	private HorseWarrior m_HorseWarrior; 
	
	private HorseWarriorAttack m_HorseWarriorAttack; 
	
	public override void Start (){
		base.Start();
		
		m_HorseWarrior = MY_TRANSFORM.GetComponent<HorseWarrior>();
		
		m_HorseWarriorAttack = MY_TRANSFORM.GetComponent<HorseWarriorAttack>();
	}
	
	public override void Execute (){
		base.Execute ();
		
		// If this enemy is behind, the army remains hidden and ready to start the game again.
		if(m_EnemyBase.m_IsStartPooling){	
			Exit();
		}
	}
	
	public override void Exit(){
		m_HorseWarriorAttack.m_IsAttackComplete = false;					
		m_HorseWarrior.m_DamageTaken=0;	
	}
}
