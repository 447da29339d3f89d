using UnityEngine;

/// <summary>
/// Charge state: rides at the player, damages once when close and in front, then recoils for the
/// rest of the state.
/// </summary>
public class HorsemanAttack : AttackBase
{	
	private HorsemanMove m_HorsemanMove;

	private PlayerController m_PlayerController;

	private Vector3 m_LookPosition; // To which location should the horseman look?

	[HideInInspector]
	private Vector3 m_PlayerPosition; 

	[HideInInspector]
	private Vector3 m_VectorFromMeToPlayer; 

	[HideInInspector]
	private float m_AttackAngle;

	public float m_AttackAngleThreshold; 		

	public float m_ApplyDamageDistance;

	public int m_DamageAmount;	

	private float _RotationAngleDifferenceFromPlayer;
	
	private float _RotationAngleDifferenceThreshold = 80f; // This is an angle where the horse will prevent you from abruptly turning around. 
	
	private CollisionAvoidance m_CollisionAvoidance; 	

	// When the horseman hit the player he will be pushed little bit.
	// Pushing vectors will be different when the player hit left or right columns.
	[HideInInspector]
	private Vector3 	m_ImpactVector; 	

	[HideInInspector]
	private	float m_ImpactElapsedTime = 0;	

	public float m_ImpactSpeed; // How much will the player be hit.

	private float m_ImpactSpeedFactor = 0.25f; // This is the value we multiply by the runner move speed to get the impact speed.

	public override void Start (){
		
		base.Start();
		
		m_HorsemanMove = MY_TRANSFORM.GetComponent<HorsemanMove>();
		
		m_CollisionAvoidance = MY_TRANSFORM.GetComponent<CollisionAvoidance>();
		
		m_PlayerController = GlobalVariables.m_PlayerController;
	}
	
	private void GetRotationToNextWPOrientation(){	
		// Set a point far enough to see the next waypoint from the opposite direction.		
		m_LookPosition = -m_EnemyBase.m_NextWPTransform.forward;
		
		m_LookPosition = MY_TRANSFORM.position + m_LookPosition;	
		
		m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
		
		// LookAt is used only to compute the target; the rotation is restored right away so
		// turning stays smooth.
		MY_TRANSFORM.LookAt(m_LookPosition);
		
		m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;
		
		// We return back to its original position which we remember.
		MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
	}		
	
	private void GetRotationToRider(){
		
		_RotationAngleDifferenceFromPlayer = 0;
		m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
		
		MY_TRANSFORM.LookAt(GlobalVariables.m_PlayerTransform.position);
		
		m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;
		
		_RotationAngleDifferenceFromPlayer = Quaternion.Angle(m_EnemyBase.m_TargetRotation, m_EnemyBase.m_CurrentRotation);
		// Turns above 80° are skipped and the current heading is kept, so the horse never swings
		// round to a player it has passed.
		if(_RotationAngleDifferenceFromPlayer > _RotationAngleDifferenceThreshold){
			m_EnemyBase.m_TargetRotation = m_EnemyBase.m_CurrentRotation;
		}
		
		MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
	}

	// The horseman gently hit the player when it hits him.
	private bool CheckHitThePlayer(){		

		// No damage is dealt while in slow motion.
		if(Time.timeScale == GlobalVariables.m_SlowMotionTimeScale){
			return false;
		}

		m_PlayerPosition = m_EnemyBase.m_PlayerTransform.position;
		// Heights are flattened so the angle and distance tests stay horizontal.
		m_PlayerPosition.y = MY_TRANSFORM.position.y;
		
		m_VectorFromMeToPlayer = m_PlayerPosition - MY_TRANSFORM.position;

		m_AttackAngle = Vector3.Angle(MY_TRANSFORM.forward, m_VectorFromMeToPlayer);
		
		// m_ApplyDamageDistance is a squared distance; the hit also needs the player within
		// m_AttackAngleThreshold of forward.
		if(Vector3.SqrMagnitude(m_PlayerPosition - MY_TRANSFORM.position) <= m_ApplyDamageDistance && m_AttackAngle <= m_AttackAngleThreshold){	
			GlobalVariables.m_IsDamageToHorse = false;			
			m_EnemyBase.m_Runner.ApplyDamage(m_DamageAmount, MY_TRANSFORM);	
			// The recoil is backward plus the avoidance vector, so it bends away from nearby
			// obstacles.
			m_ImpactVector = m_CollisionAvoidance.m_AvoidanceVector + Vector3.back;
			return true;
		}
		
		return false;
	}

	private void ApplyImpact(){	

		// For example a move speed of 20 gives a recoil speed of 5.
		m_ImpactSpeed = m_EnemyBase.m_MoveSpeed * m_ImpactSpeedFactor;
		
		MY_TRANSFORM.Translate(m_ImpactVector * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_ImpactSpeed);
		
		m_ImpactElapsedTime += Time.deltaTime;	
		
		// The player is pushed only during the first 0.1 s after impact; the horseman keeps
		// recoiling throughout.
		if(m_ImpactElapsedTime < 0.1f){
			m_PlayerController.ApplyImpact(m_ImpactVector, m_ImpactSpeed, ImpactType.Spear);
		}
	}
		
	public override void Execute (){
		// The speed of the horse rises.
		m_HorsemanMove.ChangeSpeedSet(SpeedSet.Charge);
		
		GetRotationToRider();
		
		MY_TRANSFORM.Translate(Vector3.forward * Time.deltaTime 
		                       * GlobalVariables.m_GlobalSpeedFactor 
		                       * m_EnemyBase.m_MoveSpeed);
		
		MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);	
		
		if(!m_IsHitThePlayer){
			// The check runs until the first hit, so damage is dealt at most once per entry into
			// this state.
			m_IsHitThePlayer = CheckHitThePlayer();	
		}		
		else{
			ApplyImpact();
		}
	}
	
	public override void Exit (){
		
		// Reset so the next charge can hit again.
		m_IsHitThePlayer = false;

		m_ImpactVector = Vector3.zero;

		m_ImpactElapsedTime = 0;
	}
	
	public override GlobalVariables.AIStates CheckNextStateConditions(){
		
		// We calculate the distance of the enemy from the player and hold the 
		// distance to it as a squared value, 
		// because it is enough to compare the distance values with the sqr magnitude to compare whether the distance is small or large 
		// and we will have a speedier check.
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

		if(m_EnemyBase.CheckPlayerPassed()){							
			return GlobalVariables.AIStates.PlayerPassed;
		}
		return GlobalVariables.AIStates.None;					
	}
}
