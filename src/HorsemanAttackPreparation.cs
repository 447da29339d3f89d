using UnityEngine;
using System.Collections;

public class HorsemanAttackPreparation : AttackPreparationBase
{	
	private HorsemanMove m_HorsemanMove; 

	private PlayerController m_PlayerController; 

	public string m_ChargeAnimation; 
	
	public SoundFx m_ChargeSound; 
	
	public override void Start (){	
		base.Start();
		
		m_HorsemanMove = MY_TRANSFORM.GetComponent<HorsemanMove>();
		
		m_PlayerController = GlobalVariables.m_PlayerController;
	}
	
	public override void Enter (){	
		
		// Flag read elsewhere; it is set even if the charge is aborted.
		m_EnemyBase.m_HasHeGoneAttackPreparationState = true;
		
		// increase the speed
		m_HorsemanMove.ChangeSpeedSet(SpeedSet.Charge);	
		
		m_EnemyBase.m_MountedManAnimation.CrossFade(m_ChargeAnimation);
		
		if(m_ChargeSound != null){	
			// Started by name so OnExit can stop it with StopCoroutine by name.
			StartCoroutine("PlayChargeSound");
		}
	}
	
	private IEnumerator PlayChargeSound (){
		yield return new WaitForSeconds(1);
		
		// The one-second wait can outlast the enemy, so life is checked again before playing.
		if(m_EnemyBase.m_IsEnemyAlive){	
			m_ChargeSound.PlayWithoutAnyRestriction();	
		}
	}
	
	public override void Execute (){
		// Matches the player's lateral road position so the charge lines up with them.
		m_EnemyBase.m_PositionPercentage = m_PlayerController.m_PositionOnRoadWith;
		
		// increase the speed
		m_HorsemanMove.ChangeSpeedSet(SpeedSet.Charge);	
		
		m_HorsemanMove.Execute ();	
	}
	
	public override GlobalVariables.AIStates CheckNextStateConditions(){	
		// We calculate the distance of the enemy from the player and hold the distance to it as a squared value, 
		// because it is enough to compare the distance values with the sqr magnitude to compare whether the distance is small or large 
		// and we will have a speedier check.
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;
		
		if(m_EnemyBase.CheckPlayerPassed()){						
			return GlobalVariables.AIStates.PlayerPassed;
		}
		
		// m_AttackStartDistance is a squared distance.
		if(m_DistanceFromRunner <= m_EnemyBase.m_AttackStartDistance){	
			return GlobalVariables.AIStates.Attack;
		}
		
		return GlobalVariables.AIStates.None;	
	}
	
	public override void OnExit (){
		
		m_HorsemanMove.m_IsRoadLimitSetted = false;
		
		// If the ChargeSound is playing, we prevent it.
		base.StopCoroutine("PlayChargeSound");
	}
}
