/*
 * Attack-preparation state of the horse archer. For one second after an attack, LateUpdate eases
 * the spine and rib cage back to their default poses while Execute only moves. After that, Execute
 * checks the horizontal angle to the player and line of sight, and if either fails it shifts the
 * lateral road position with Pursuit. CheckNextStateConditions moves to Attack once both checks
 * pass. HorseArcherAttack calls the same checks and reads their public results.
 */
using UnityEngine;

public class HorseArcherAttackPreparation:AttackPreparationBase
{
	MoveBase m_MoveBase;
	HorseArcher m_HorseArcher;
	public string m_IdleAnimation;
	string m_RidingAnimation="ArcherRiding";
	public bool m_IsPlayerVisible;
	public LayerMask m_TileLayerMask=256;
	public bool m_IsAttackAngleConvenient;
	public float m_AttackAngleThreshold;
	public float m_AttackAngle;
	/// <summary>
	/// Starts at 1 so a first visit skips the easing. OnExit resets it to 0, so every later visit
	/// eases for one second.
	/// </summary>
	float m_ElapsedTime=1f;
	public Vector2 m_PlayerPositionOnTwoDimension;
	public Vector2 m_MyPositionOnTwoDimension;
	public Vector2 m_MyForwardVectorOnTwoDimension;
	public float m_BodyRotationFactor;
	public Vector2 m_VectorFromMeToPlayer;
	public float m_RoadLimitPercentage=1f;
	float m_CurrentFollowingDistance;
	public float m_IncrementalDistanceValue=0.2f;
	
	public override void Start()
	{
		base.Start();
		m_MoveBase=MY_TRANSFORM.GetComponent<MoveBase>();
		m_CurrentFollowingDistance=m_IncrementalDistanceValue;
		m_HorseArcher=MY_TRANSFORM.GetComponent<HorseArcher>();
	}
	void LateUpdate()
	{
		if(m_IsActive && m_ElapsedTime<1) ReturnDefaultRotation();
	}
	public override void Enter()
	{
		m_HorseArcher.m_MountedManAnimation.CrossFade(m_RidingAnimation);
		m_EnemyBase.m_HasHeGoneAttackPreparationState=true;
		m_IsAttackAngleConvenient=false;
		m_IsPlayerVisible=false;
	}
	public override void Execute()
	{
		// Enter cleared both flags, so Attack cannot be chosen during the easing.
		if(m_ElapsedTime<1)
		{
		 	m_MoveBase.Execute();
			return;
		}
		if(!m_HorseArcher.m_MountedManAnimation.IsPlaying(m_RidingAnimation)) m_HorseArcher.m_MountedManAnimation.CrossFade(m_RidingAnimation);
		CheckAttackAngle();
		CheckPlayerVisibility();
		if(!m_IsAttackAngleConvenient || !m_IsPlayerVisible) Pursuit();
		m_MoveBase.Execute();
	}
	/// <summary>
	/// Each frame lerps from the pose reached last frame, so with t rising it settles faster than a
	/// lerp from a fixed start.
	/// </summary>
	void ReturnDefaultRotation()
	{
		m_ElapsedTime+=Time.deltaTime;
		m_HorseArcher.m_Spine.localRotation=m_HorseArcher.m_SpineLastLocalRotation;
		m_HorseArcher.m_RibCage.localRotation=m_HorseArcher.m_RibCageLastLocalRotation;		
		m_HorseArcher.m_Spine.localRotation=Quaternion.Lerp(m_HorseArcher.m_Spine.localRotation,m_HorseArcher.m_SpineDefaultLocalRotation,m_ElapsedTime*GlobalVariables.m_GlobalSpeedFactor*m_BodyRotationFactor);
		m_HorseArcher.m_SpineLastLocalRotation=m_HorseArcher.m_Spine.localRotation;
		m_HorseArcher.m_RibCage.localRotation=Quaternion.Lerp(m_HorseArcher.m_RibCage.localRotation,m_HorseArcher.m_RibCageDefaultLocalRotation,m_ElapsedTime*GlobalVariables.m_GlobalSpeedFactor*m_BodyRotationFactor);
		m_HorseArcher.m_RibCageLastLocalRotation=m_HorseArcher.m_RibCage.localRotation;
	}
	public void CheckPlayerVisibility()
	{
		// Any collider in the mask between the eyes and the player's aim point blocks sight.
		if(Physics.Linecast(m_EnemyBase.m_MyEyes.position,m_EnemyBase.m_AimPoint.position,m_TileLayerMask)) m_IsPlayerVisible=false;
		else m_IsPlayerVisible=true;
	}
	/// <summary>
	/// Projects positions onto the ground plane, with z as the 2D y. The angle is unsigned: forward
	/// (0,1) with the player at (1,1) from the enemy gives 45 degrees, convenient only when the
	/// threshold is above 45.
	/// </summary>
	public void CheckAttackAngle()
	{
		m_PlayerPositionOnTwoDimension.x=m_EnemyBase.m_PlayerTransform.position.x;
		m_PlayerPositionOnTwoDimension.y=m_EnemyBase.m_PlayerTransform.position.z;
		m_MyPositionOnTwoDimension.x=MY_TRANSFORM.position.x;
		m_MyPositionOnTwoDimension.y=MY_TRANSFORM.position.z;
		m_MyForwardVectorOnTwoDimension.x=MY_TRANSFORM.forward.x;
		m_MyForwardVectorOnTwoDimension.y=MY_TRANSFORM.forward.z;
		m_VectorFromMeToPlayer=m_PlayerPositionOnTwoDimension-m_MyPositionOnTwoDimension;
		m_AttackAngle=Vector2.Angle(m_MyForwardVectorOnTwoDimension,m_VectorFromMeToPlayer);
		if(m_AttackAngle<m_AttackAngleThreshold) m_IsAttackAngleConvenient=true;
		else m_IsAttackAngleConvenient=false;
	}
	/// <summary>
	/// The following distance d grows in m_IncrementalDistanceValue steps until it covers the gap,
	/// then the enemy moves to the player's position plus d, farther out on its own side. Enemy
	/// 0.6, player 0.1 and d 0.2 give d 0.6 and a new position of 0.7. If that would cross
	/// m_RoadLimitPercentage, the enemy goes to the limit when the player is on the other half.
	/// Otherwise it moves one step past the player on the other side, and d is reset.
	/// </summary>
	public void Pursuit()
	{
		// Acts only when MoveBase reports arrival at the next waypoint. m_IncrementalDistanceValue
		// must be above zero or the loop below never ends.
		if(!m_MoveBase.CheckArrivingToNextWP()) return;
		while(Mathf.Abs(m_EnemyBase.m_PositionPercentage-m_EnemyBase.m_PlayerController.m_PositionOnRoadWith)>m_CurrentFollowingDistance) m_CurrentFollowingDistance+=m_IncrementalDistanceValue;
		if(m_EnemyBase.m_PositionPercentage>=m_EnemyBase.m_PlayerController.m_PositionOnRoadWith)
		{
			if(m_EnemyBase.m_PositionPercentage+(m_CurrentFollowingDistance-(m_EnemyBase.m_PositionPercentage-m_EnemyBase.m_PlayerController.m_PositionOnRoadWith))<m_RoadLimitPercentage)
				m_EnemyBase.m_PositionPercentage+=m_CurrentFollowingDistance-(m_EnemyBase.m_PositionPercentage-m_EnemyBase.m_PlayerController.m_PositionOnRoadWith);		
			else if(m_EnemyBase.m_PlayerController.m_PositionOnRoadWith<0) m_EnemyBase.m_PositionPercentage=m_RoadLimitPercentage;
			else if(m_EnemyBase.m_PlayerController.m_PositionOnRoadWith-m_IncrementalDistanceValue>-m_RoadLimitPercentage)
			{
				m_EnemyBase.m_PositionPercentage=m_EnemyBase.m_PlayerController.m_PositionOnRoadWith-m_IncrementalDistanceValue;				
				m_CurrentFollowingDistance=m_IncrementalDistanceValue;	
			}
		}
		else
		{
			if(m_EnemyBase.m_PositionPercentage-(m_CurrentFollowingDistance+(m_EnemyBase.m_PositionPercentage-m_EnemyBase.m_PlayerController.m_PositionOnRoadWith))>-m_RoadLimitPercentage)
				m_EnemyBase.m_PositionPercentage-=m_CurrentFollowingDistance+(m_EnemyBase.m_PositionPercentage-m_EnemyBase.m_PlayerController.m_PositionOnRoadWith);		
			else if(m_EnemyBase.m_PlayerController.m_PositionOnRoadWith>0) m_EnemyBase.m_PositionPercentage=-m_RoadLimitPercentage;			
			else if(m_EnemyBase.m_PlayerController.m_PositionOnRoadWith+m_IncrementalDistanceValue<m_RoadLimitPercentage)
			{
				m_EnemyBase.m_PositionPercentage=m_EnemyBase.m_PlayerController.m_PositionOnRoadWith+m_IncrementalDistanceValue;
				m_CurrentFollowingDistance=m_IncrementalDistanceValue;		
			}
		}
	}
	/// <summary>
	/// Flee uses the same squared-distance comparison as the attack state.
	/// </summary>
	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		m_DistanceFromRunner=(m_EnemyBase.m_PlayerTransform.position-MY_TRANSFORM.position).sqrMagnitude;
		if(m_EnemyBase.CheckPlayerPassed()) return GlobalVariables.AIStates.PlayerPassed;
		if(m_DistanceFromRunner<=m_EnemyBase.m_FleeStartDistance) return GlobalVariables.AIStates.Flee;
		if(m_IsPlayerVisible && m_IsAttackAngleConvenient) return GlobalVariables.AIStates.Attack;
		return GlobalVariables.AIStates.None;
	}
	/// <summary>
	/// Zeroing m_ElapsedTime starts the return-to-default easing on the next visit.
	/// </summary>
	public override void OnExit()
	{
		m_MoveBase.m_IsRoadLimitSetted=false;
		m_IsPlayerVisible=false;
		m_IsAttackAngleConvenient=false;
		m_ElapsedTime=0f;
	}
}
