/*
 * Keeps a horse warrior riding beside the player until an attack is possible. Each Execute works
 * out whether the player is ahead, behind or level by comparing waypoint tiles and sorting
 * numbers. It eases the warrior's speed toward a faster or slower target and, when level, picks
 * the player's side and a road position offset from theirs. After one second it tests attack angle
 * and distance each frame. CheckNextStateConditions moves to Attack when both pass, or to
 * PlayerPassed when the lifetime shared with HorseWarriorAttack runs out.
 */
using UnityEngine;

public class HorseWarriorAttackPreparation : AttackPreparationBase 
{
	private MoveBase m_MoveBase;
	
	private HorseWarrior m_HorseWarrior;
	
	//--------------------Pursuit Variables -------------------------//

	public float m_MaxSpeedDifferenceValue;
	/// <summary>
	/// Halves the blend time step, so the speed blend factor reaches 1 after 2 s.
	/// </summary>
	private float m_ChangeSpeedElapsedTimeFactor = 0.5f;
	public float m_MinSpeedDifferenceValue;
	private float m_MaxMovingSpeed;
	private float m_MinMovingSpeed;

	public float m_TargetSpeed;
	public float m_TargetSpeedRatio;
	
	private float m_ChangeSpeedElapsedTime;
	
	private float m_MyRatio;
	private float m_PlayerRatio;
	/// <summary>
	/// Ratio differences from -100 to 100 are mapped onto the whole speed band.
	/// </summary>
	private float m_RatioThreshold = 100;
	public float m_RatioDifference;
	
	public PlayerAspect m_PlayerAspect;
	private PlayerAspect m_PrevPlayerAspect;
	
	public Vector3 m_NextWPLeft;
	public Vector3 m_NextWPRight;
	
	public Vector3 m_PrevWPLeft;
	public Vector3 m_PrevWPRight;
	 
	public PlayerSide m_PlayerSide;
	
	private Vector3 m_CrossVectorForBodyRotation;
	
	public Vector2 m_PlayerPositionOnTwoDimension;
	public Vector2 m_MyPositionOnTwoDimension;
	
	public Vector2 m_MyForwardVectorOnTwoDimension;
	
	public Vector2 m_VectorFromMeToPlayer;
	
	public float m_PursuitDistance;
	
	public string m_LeftRidingAnimation;
	
	public string m_RightRidingAnimation;
	//------------------------------------------------------------------//
	
	//-------------------Attack Variables -----------------------------//
	public float m_AttackAngleThreshold;
	private float m_AttackAngle;
	private bool m_IsAttackAngleConvenient;
	
	public float m_AttackDistanceThreshold;
	private bool m_IsAttackDistanceConvenient;
	
	private Vector2 m_MySideVectorTwoDimension;
	
	private float m_DelayTime;

	//------------------------------------------------------------------//

	public override void Start()
	{
		base.Start();
		m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
		m_HorseWarrior = m_EnemyBase as HorseWarrior;

		// Speed band around the player's top speed, fixed at Start; a top speed of 10, max
		// difference 2 and min difference 1 give 9 to 12.
		m_MaxMovingSpeed = m_EnemyBase.m_PlayerController.m_PlayerTopSpeed + m_MaxSpeedDifferenceValue;
		m_MinMovingSpeed = m_EnemyBase.m_PlayerController.m_PlayerTopSpeed - m_MinSpeedDifferenceValue;
	}

	private PlayerAspect CheckPlayerSide()
	{
		// With no previous waypoint, the warrior is treated as level with the player.
		if(m_HorseWarrior.m_PreviousWpTransform == null)
		{
			return PlayerAspect.Near;
		}

		// Same tile: a higher sorting number on the warrior's previous waypoint means the warrior
		// is further along, so the player is behind.
		if(m_HorseWarrior.m_PreviousWpTransform.parent == m_EnemyBase.m_PlayerController.m_PreviousWP.parent)
		{
			if(m_HorseWarrior.m_PreviousWp.m_SortingNumber > m_EnemyBase.m_PlayerController.m_PreviousWPScript.m_SortingNumber)
			{
				return PlayerAspect.Behind;
			}
			else if(m_HorseWarrior.m_PreviousWp.m_SortingNumber == m_EnemyBase.m_PlayerController.m_PreviousWPScript.m_SortingNumber)
			{
				return CheckWPDistanceRatio();
			}
			else
			{
				return PlayerAspect.Front;
			}
		}
		else if(m_HorseWarrior.m_PreviousWpTransform.parent != m_EnemyBase.m_PlayerController.m_PreviousWP.parent
			&& m_EnemyBase.m_PlayerController.m_PreviousWP.parent.GetComponent<Tile>().m_PreviousTileTransform == m_HorseWarrior.m_PreviousWpTransform.parent)
		{
			return PlayerAspect.Front;
		}
		else
		{
			return PlayerAspect.Behind;
		}
	}
	
	private PlayerAspect CheckWPDistanceRatio()
	{
		// Each rider's ratio is the summed squared distance to the next waypoint's road edges over
		// that to the previous waypoint's edges. The ratio shrinks as a rider advances, so a
		// positive difference means the warrior lags behind the player.
		if(m_HorseWarrior.m_NextWPTransform == null || m_HorseWarrior.m_PreviousWpTransform == null)
		{
			m_RatioDifference = 0;
		}
		else
		{
			//next wp left and right position
			m_NextWPLeft = -m_HorseWarrior.m_NextWPTransform.right * m_HorseWarrior.m_NextWP.m_RoadWith * 0.5f;
			m_NextWPLeft += m_HorseWarrior.m_NextWPTransform.position;
			
			// Road edges lie half the road width either side of the waypoint along its right axis.
			m_NextWPRight = m_HorseWarrior.m_NextWPTransform.right * m_HorseWarrior.m_NextWP.m_RoadWith * 0.5f;
			m_NextWPRight += m_HorseWarrior.m_NextWPTransform.position;
	
			//prev wp left and right position
			m_PrevWPLeft = -m_HorseWarrior.m_PreviousWpTransform.right * m_HorseWarrior.m_PreviousWp.m_RoadWith * 0.5f;
			m_PrevWPLeft += m_HorseWarrior.m_PreviousWpTransform.position;
			
			m_PrevWPRight = m_HorseWarrior.m_PreviousWpTransform.right * m_HorseWarrior.m_PreviousWp.m_RoadWith * 0.5f;
			m_PrevWPRight += m_HorseWarrior.m_PreviousWpTransform.position;
		
			//ratio value of hw
			m_MyRatio = ( (m_NextWPLeft - MY_TRANSFORM.position).sqrMagnitude + 
								(m_NextWPRight - MY_TRANSFORM.position).sqrMagnitude )
								/ 
								( (m_PrevWPLeft - MY_TRANSFORM.position).sqrMagnitude + 
								(m_PrevWPRight - MY_TRANSFORM.position).sqrMagnitude );
			
			//ratio value of player
			m_PlayerRatio = ( (m_NextWPLeft - m_EnemyBase.m_PlayerTransform.position).sqrMagnitude + 
								(m_NextWPRight - m_EnemyBase.m_PlayerTransform.position).sqrMagnitude )
								/ 
								( (m_PrevWPLeft - m_EnemyBase.m_PlayerTransform.position).sqrMagnitude + 
								(m_PrevWPRight - m_EnemyBase.m_PlayerTransform.position).sqrMagnitude );
			
			//ratio difference
			m_RatioDifference = m_MyRatio - m_PlayerRatio;
		}
		
		// Reports level in every case; the ratio only feeds the speed blend.
		return PlayerAspect.Near;
	}
	
	private void ChangeSpeed()
	{
		m_PlayerAspect = CheckPlayerSide();
		
		// The blend restarts whenever the aspect changes.
		if(m_PrevPlayerAspect != m_PlayerAspect)
		{
			m_ChangeSpeedElapsedTime = 0;
			m_PrevPlayerAspect = m_PlayerAspect;
		}
		
		m_ChangeSpeedElapsedTime += Time.deltaTime * m_ChangeSpeedElapsedTimeFactor;

		if(m_PlayerAspect == PlayerAspect.Behind)
		{
			m_TargetSpeed = m_MinMovingSpeed;	
		}
		else if(m_PlayerAspect == PlayerAspect.Front)
		{
			m_TargetSpeed = m_MaxMovingSpeed;	
		}
		else
		{
			// Example: a warrior ratio of 3 and a player ratio of 1 give a difference of 2, so
			// InverseLerp yields 0.51 and the target sits just above the middle of the band.
			m_TargetSpeedRatio = Mathf.InverseLerp(-m_RatioThreshold, m_RatioThreshold, m_RatioDifference);

			m_TargetSpeed = Mathf.Lerp(m_MinMovingSpeed, m_MaxMovingSpeed, m_TargetSpeedRatio);
		}

		// Lerps from the current speed each frame, so speed closes on the target faster than
		// linearly and sits on it once the factor reaches 1.
		m_HorseWarrior.m_MoveSpeed = Mathf.Lerp(m_HorseWarrior.m_MoveSpeed, m_TargetSpeed, m_ChangeSpeedElapsedTime);
	}
	
	public void SetPositionVariables()
	{
		// Projects onto the ground plane, with y holding world z.
		m_PlayerPositionOnTwoDimension.x = m_EnemyBase.m_PlayerTransform.position.x;
		m_PlayerPositionOnTwoDimension.y = m_EnemyBase.m_PlayerTransform.position.z;
		
		m_MyPositionOnTwoDimension.x = MY_TRANSFORM.position.x;
		m_MyPositionOnTwoDimension.y = MY_TRANSFORM.position.z;
		
		m_VectorFromMeToPlayer = m_PlayerPositionOnTwoDimension - m_MyPositionOnTwoDimension;
	
		m_MyForwardVectorOnTwoDimension.x = MY_TRANSFORM.forward.x;
		m_MyForwardVectorOnTwoDimension.y = MY_TRANSFORM.forward.z;
	}
	
	public void Pursuit()
	{
		if(m_PlayerAspect == PlayerAspect.Near)
		{
			SetPositionVariables();
	
			// The z sign of this cross product gives the player's side in the ground plane; a
			// positive value means the player is left of the warrior's forward.
			m_CrossVectorForBodyRotation = Vector3.Cross(m_MyForwardVectorOnTwoDimension, m_VectorFromMeToPlayer);
		
			if(m_CrossVectorForBodyRotation.z > 0)
			{
				m_PlayerSide = PlayerSide.Left;
				m_HorseWarrior.m_MountedManAnimation.CrossFade(m_LeftRidingAnimation);
			}
			else
			{
				m_PlayerSide = PlayerSide.Right;
				m_HorseWarrior.m_MountedManAnimation.CrossFade(m_RightRidingAnimation);
			}
		
			// The lateral target is the player's road position plus or minus m_PursuitDistance,
			// switching sides if it would leave -1 to 1; a player at 0.8 with 0.3 on the left
			// gives 1.1, so 0.5 is used.
			if(m_PlayerSide == PlayerSide.Left)
			{
				if(m_EnemyBase.m_PlayerController.m_PositionOnRoadWith + m_PursuitDistance < 1)
				{
					m_HorseWarrior.m_PositionPercentage = m_EnemyBase.m_PlayerController.m_PositionOnRoadWith + m_PursuitDistance;	
				}
				else
				{
					m_HorseWarrior.m_PositionPercentage = m_EnemyBase.m_PlayerController.m_PositionOnRoadWith - m_PursuitDistance;	
				}
			}
			else if(m_PlayerSide == PlayerSide.Right)
			{
				if(m_EnemyBase.m_PlayerController.m_PositionOnRoadWith - m_PursuitDistance > -1)
				{
					m_HorseWarrior.m_PositionPercentage = m_EnemyBase.m_PlayerController.m_PositionOnRoadWith - m_PursuitDistance;	
				}
				else
				{
					m_HorseWarrior.m_PositionPercentage = m_EnemyBase.m_PlayerController.m_PositionOnRoadWith + m_PursuitDistance;	
				}
			}
		}
	}
	
	public bool CheckAttackAngle()
	{
		if(m_PlayerSide == PlayerSide.Left)
		{
			m_MySideVectorTwoDimension.x = (-MY_TRANSFORM.right).x;
			m_MySideVectorTwoDimension.y = (-MY_TRANSFORM.right).z;
		}
		else if(m_PlayerSide == PlayerSide.Right)
		{
			m_MySideVectorTwoDimension.x = (MY_TRANSFORM.right).x;
			m_MySideVectorTwoDimension.y = (MY_TRANSFORM.right).z;
		}
		
		// Angle between the direction to the player and the warrior's flank facing them; a
		// threshold of 30 passes only within 30 degrees of straight abeam.
		m_AttackAngle = Vector2.Angle(m_VectorFromMeToPlayer, m_MySideVectorTwoDimension);
		
		if(m_AttackAngle <= m_AttackAngleThreshold)
		{
			return true;
		}
		
		return false;
	}
	
	public bool CheckAttackDistance()
	{
		// Squared distance, so the threshold is a squared value.
		if((m_MyPositionOnTwoDimension - m_PlayerPositionOnTwoDimension).sqrMagnitude <= m_AttackDistanceThreshold)
		{
			return true;
		}
		
		return false;
	}

    public override void Enter()
    {
		m_EnemyBase.m_HasHeGoneAttackPreparationState = true;
    }

    public override void Execute()
    {
		m_HorseWarrior.m_ElapsedLifeTime += Time.deltaTime;
		
		m_DelayTime += Time.deltaTime;
		ChangeSpeed();
		Pursuit();
		
		// No attack checks during the first second, so the warrior settles alongside before
		// swinging.
		if(m_DelayTime >= 1)
		{
			m_IsAttackAngleConvenient = CheckAttackAngle();
			m_IsAttackDistanceConvenient = CheckAttackDistance();
		}
		
		m_MoveBase.Execute();
    }
    
    public override void OnExit()
    {
		// Pursuit acts only when the aspect is Near, so this stops side tracking, including calls
		// from HorseWarriorAttack, until ChangeSpeed recomputes the aspect.
		m_PlayerAspect = PlayerAspect.Behind;
		
		m_ChangeSpeedElapsedTime = 0;
		
		m_IsAttackAngleConvenient = false;
		m_IsAttackDistanceConvenient = false;
		
		m_DelayTime = 0;
    }

    public override GlobalVariables.AIStates CheckNextStateConditions()
    {
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;
		
		// Lifetime runs on across both attack states and is reset only when it expires here or in
		// HorseWarriorAttack.
		if(m_HorseWarrior.m_ElapsedLifeTime >= m_HorseWarrior.m_LifeTime)
		{
			m_HorseWarrior.m_ElapsedLifeTime = 0;
			return GlobalVariables.AIStates.PlayerPassed;	
		}
		
		if(m_IsAttackAngleConvenient && m_IsAttackDistanceConvenient)
		{
			return GlobalVariables.AIStates.Attack;
		}
		
		return GlobalVariables.AIStates.None;
    }
}
