using UnityEngine;

public class MageAttackPreparation : AttackPreparationBase 
{
	public float		m_RoadSlopeThreshold;
	private Vector3		m_PlayerForwardDirection;
	private bool 		m_IsRoadSlopeConvenient;
	private bool 		m_IsPlayerVisible;
	private Vector3 	m_LookPosition;
	public string 		m_IdleAnimation;
	
	public bool IsRoadSlopeConvenient
	{
		get { return m_IsRoadSlopeConvenient;}
	}	
	
	public bool IsPlayerVisible
	{
		get { return m_IsPlayerVisible; }
	}

	public LayerMask			m_TileLayerMask					 = 256;

	public override void Start()
	{
		base.Start();
	}

	private void LateUpdate()
	{
		if (m_IsActive)
		{
			AdjustBodyRotation();
		}
	}
	
	public override void Enter()
	{
		m_EnemyBase.m_HasHeGoneAttackPreparationState = true;
		m_EnemyBase.m_Animation.CrossFade(m_IdleAnimation);
	}
	
	public override void Execute()
	{
		CheckRoadSpole();
		CheckPlayerVisibility();
	}

	/// <summary>
	/// Check player visibility by raycasting between the enemy eyes and the player aimpoint.
	/// Aimpoint is the second lowest point on the body of the player, in other words; above foot.
	/// </summary>
	private void CheckPlayerVisibility()
	{
		if (Physics.Linecast(m_EnemyBase.m_MyEyes.position, m_EnemyBase.m_AimPoint.position, m_TileLayerMask))
		{
			m_IsPlayerVisible = false;
		}
		else
		{
			m_IsPlayerVisible = true;
		}
	}
	
	/// <summary>
	/// Check for player is on the forward direction of the road to determine is the attack conditions are available.
	/// </summary>
	private void CheckRoadSpole()
	{
		m_PlayerForwardDirection 				= m_EnemyBase.m_PlayerController.m_PreviousWP.forward;
		// Both vectors share the same y, so the angle compares only heading, which is not what the
		// name suggests.
		m_PlayerForwardDirection.y 				= m_EnemyBase.m_NextWPTransform.forward.y;
		if (Vector3.Angle(m_EnemyBase.m_NextWPTransform.forward, m_PlayerForwardDirection) <= m_RoadSlopeThreshold)
		{
			m_IsRoadSlopeConvenient				= true;
		}
		else
		{
			m_IsRoadSlopeConvenient				= false;
		}
	}
	
	/// <summary>
	/// After enemy has reached to the WP, adjust the body orientation to the next WP orientation.
	/// </summary>
	private void AdjustBodyRotation()
	{
		GetRotationToNextWPOrientation();
		MY_TRANSFORM.rotation 						= Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);
	}
	
	/// <summary>
	/// Calculate the rotation towards the next WP orientation.
	/// This method sets the rotation by using transform "LookAt" method.
	/// </summary>
	private void GetRotationToNextWPOrientation()
	{
		// Uses the reverse of the next waypoint's heading, flattened, so the mage faces back
		// toward the oncoming runner.
		m_LookPosition						 		= -m_EnemyBase.m_NextWPTransform.forward;
		m_LookPosition.y					 		= 0f;
		m_LookPosition						 		= MY_TRANSFORM.position + m_LookPosition;
		
		m_EnemyBase.m_CurrentRotation		 		= MY_TRANSFORM.rotation;
		MY_TRANSFORM.LookAt(m_LookPosition);
		m_EnemyBase.m_TargetRotation		 		= MY_TRANSFORM.rotation;
		MY_TRANSFORM.rotation				 		= m_EnemyBase.m_CurrentRotation;
	}

	public override GlobalVariables.AIStates CheckNextStateConditions ()
	{
		// Calculate the distance from the runner.
		m_DistanceFromRunner  = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

		// Save the distance checking till attack when player passed by.
		if (m_EnemyBase.CheckPlayerPassed())
		{
			return GlobalVariables.AIStates.PlayerPassed;
		}

		// Check the closest condition for running away.
		if (m_DistanceFromRunner <= m_EnemyBase.m_FleeStartDistance)
		{
			return GlobalVariables.AIStates.Flee;
		}

		// Check is it appropriate for attack.
		if (m_IsPlayerVisible && m_IsRoadSlopeConvenient)
		{
			return GlobalVariables.AIStates.Attack;
		}


		return GlobalVariables.AIStates.None;
	}

	public override void OnExit()
	{
		m_IsPlayerVisible     = false;
		m_IsRoadSlopeConvenient = false;
		MY_TRANSFORM.rotation = m_EnemyBase.m_TargetRotation;
	}
}
