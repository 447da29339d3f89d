using UnityEngine;

public class HorseWarriorMove : HorsemanMove
{		
		
		public float m_MoveStartDistance;
		
		private string _RidingAnimation = "Riding";
		
		public override void Start (){
				base.Start ();	
		}
		
		public override void Enter (){
			// If the running animation is playing, we stop it and play the idle animation.
			if(m_EnemyBase.m_Animation.IsPlaying(m_RunAnimation)){
			    m_EnemyBase.m_Animation.Stop(m_RunAnimation);
			    m_EnemyBase.m_Animation.Play(m_IdleAnimation);
			}
				
			// If the horse particle play, we stop it.
			if(m_DustPS.isPlaying){
				m_DustPS.Stop();
				m_SmallStonePS.Stop();
			}
			
			base.Enter ();
		}
		
		public override void Execute (){
				
				// If it is close enough to the player, it will run and attack.	
				if((m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_MoveStartDistance){	
				
						// If the running animation does not play, we play running animation and the particles of the horse.
						if(!m_EnemyBase.m_Animation.IsPlaying(m_RunAnimation)){
							m_EnemyBase.m_Animation.CrossFade(m_RunAnimation);
								
							// We play the particles that are the hooves of the horse dig up the dust.
							m_DustPS.Play();
							m_SmallStonePS.Play();
						}
						
						// If the rider is not playing riding animation, we play it.
						if(m_IsActive && !m_EnemyBase.m_MountedManAnimation.IsPlaying(_RidingAnimation)){
							m_EnemyBase.m_MountedManAnimation.Play(_RidingAnimation);				
						}											
						
								base.Execute ();
				}
		}
		
		public override GlobalVariables.AIStates CheckNextStateConditions (){	
				
				// m_AttackPreparationDistance is likewise a squared distance.
				if((m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_EnemyBase.m_AttackPreparationDistance){
						return GlobalVariables.AIStates.AttackPreparation;
				}
				return GlobalVariables.AIStates.None;	
		}
}
