/*
 * Drives a mounted enemy along its waypoints each frame and adds a jump arc where the road map
 * calls for one. Execute runs the per-frame pipeline: waypoint arrival, road limits, hazard and
 * neighbour checks, road-map placement, the jump-need check, the target position, then Move.
 * CheckIsJumpNeeded sets m_IsJumpNeeded. The next arrival check turns that into m_IsJumping once
 * the rider is near enough to the waypoint. Move then runs Jump, whose vertical speed in
 * m_VerticalDirection is added to Go's translation. Exit clears every jump flag and the vertical
 * speed, so a later entry starts on the ground.
 */
using UnityEngine;

public class HorsemanMove : MoveBase
{
	public float m_JumpDistanceThreshold;
	private bool m_IsJumping = false;
	private bool m_IsJumpNeeded = false;
	private Vector3 m_VerticalDirection = new Vector3(0, 0, 0);
	private int m_RoadMapSortingNumber;
	public float m_JumpSpeed;
	public float m_GravitaionValue;
	public float m_JumpingEndTreshold;
	public string m_JumpAnimation;
	public ParticleSystem m_DustPS;
	public ParticleSystem m_SmallStonePS;

	public override void Start()
	{
		base.Start();
	}

	public override bool CheckArrivingToNextWP()
	{
		// The offset is projected onto the waypoint's forward axis. When moving forward, a dot of
		// -threshold or more means the rider is within threshold behind the waypoint plane or
		// already past it. For example, with a threshold of 2, a dot of -1.5 counts as arrived.
		m_VectorFromNextWPToMe = MY_TRANSFORM.position - m_EnemyBase.m_NextWPTransform.position;
		if (m_EnemyBase.m_IsMovingForwardDirection)
		{
			// Arming uses its own m_JumpDistanceThreshold, so a jump can start at a different
			// distance than arrival. The !m_IsJumping check stops the jump being re-armed while in
			// the air.
			if (m_IsJumpNeeded && !m_IsJumping)
			{
				if (Vector3.Dot(m_EnemyBase.m_NextWPTransform.forward, m_VectorFromNextWPToMe) >= -m_JumpDistanceThreshold)
					m_IsJumping = true;
			}
		
			if (Vector3.Dot(m_EnemyBase.m_NextWPTransform.forward, m_VectorFromNextWPToMe) >= -m_WPArrivingTreshold)
			{
				return true;
			}
			else
				return false;
		}
		else
		{
			// Moving backward flips the test: the rider arrives when the dot falls to +threshold
			// or below, approaching from the waypoint's forward side.
			if (m_IsJumpNeeded && !m_IsJumping)
			{
				if (Vector3.Dot(m_EnemyBase.m_NextWPTransform.forward, m_VectorFromNextWPToMe) <= m_JumpDistanceThreshold)
					m_IsJumping = true;
			}

			if (Vector3.Dot(m_EnemyBase.m_NextWPTransform.forward, m_VectorFromNextWPToMe) <= m_WPArrivingTreshold)
			{
				return true;
			}
			else
				return false;
		}
	}

	/// <summary>
	/// Needs a jump only when the current road-map entry is neither FULL nor OPEN and its sorting
	/// number equals the next waypoint's. Every other case clears the flag, so a need from an
	/// earlier waypoint does not carry over.
	/// </summary>
	private void CheckIsJumpNeeded()
	{
		if (m_EnemyBase.m_RoadMap[m_EnemyBase.m_RoadMapIndex] != RoadMap.FULL
			&& m_EnemyBase.m_RoadMap[m_EnemyBase.m_RoadMapIndex] != RoadMap.OPEN)
		{
			m_RoadMapSortingNumber = m_EnemyBase.m_RoadMapSortingNumbers[m_EnemyBase.m_RoadMapIndex];
			if (m_EnemyBase.m_NextWP.m_SortingNumber == m_RoadMapSortingNumber)
			{
				m_IsJumpNeeded = true;
			}
			else
				m_IsJumpNeeded = false;
		}
		else
			m_IsJumpNeeded = false;
	}

	public override void FindSuitablePositionOnRoadMap()
	{
		base.FindSuitablePositionOnRoadMap();
	}

	/// <summary>
	/// A vertical speed of exactly zero marks the take-off frame, which sets it to m_JumpSpeed.
	/// Later frames subtract gravity times deltaTime. For example, with JumpSpeed 5, gravity 10 and
	/// dt 0.1, the speed goes 5, 4, 3 and so on. The jump ends once m_HitInfo.distance drops to
	/// m_JumpingEndTreshold.
	/// </summary>
	private void Jump()
	{
		if (m_VerticalDirection.y == 0)
		{
			m_EnemyBase.m_IsJumping = true;	
			m_VerticalDirection.y = m_JumpSpeed;
		}
		else
		{
			m_VerticalDirection.y -= m_GravitaionValue * Time.deltaTime;
			if (m_EnemyBase.m_HitInfo.distance <= m_JumpingEndTreshold)
			{
				m_IsJumping = false;
				m_IsJumpNeeded = false;
				m_EnemyBase.m_IsJumping = false;
				m_VerticalDirection.y = 0;
			}
		}
	}

	public override void Move()
	{
		AdjustMoveParameters();

		// Jump runs before Go, so the vertical speed updated this frame is used in this frame's
		// translation.
		if (m_IsJumping)
			Jump();

		Go();
	}

	public override void Go()
	{
		// The direction is in local space, because Translate defaults to Self: forward plus the
		// jump component plus avoidance. The avoidance vector is zeroed after use, so avoidance
		// has to be supplied again each frame.
		m_MoveDirection = Vector3.forward + m_VerticalDirection + m_EnemyBase.m_AvoidanceVector;
		MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);
		MY_TRANSFORM.Translate(m_MoveDirection * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_MoveSpeed);

		m_EnemyBase.m_AvoidanceVector = Vector3.zero;
	}

	public override void Enter()
	{
		m_IsRoadLimitSetted = false;
		ClearRoadMap();
		// This calls MoveBase's arrival check, not the override above, so entering the state never
		// arms a jump. Already at the waypoint, it advances and recomputes hazards, placement,
		// pose and limits; otherwise it only re-places and re-targets.
		if (base.CheckArrivingToNextWP())
		{
			SetNewNextWP();
			CheckFireBalls();
			CheckTraps();
			CheckNearEnemies();
			FindSuitablePositionOnRoadMap();
			SetNewTargetPosition();
			SetNewTargetRotation();
			SetRoadLimits();

		}
		else
		{
			FindSuitablePositionOnRoadMap();
			SetNewTargetPosition();
		}
	}

	public override void Execute()
	{
		if (CheckArrivingToNextWP())
		{
			SetNewNextWP();
			SetRoadLimits();
		}

		// Road limits are set lazily once both waypoint transforms exist, in case arrival has not
		// set them yet.
		if(m_EnemyBase.m_NextWPTransform != null && m_EnemyBase.m_PreviousWpTransform != null)
			if(!m_IsRoadLimitSetted)
				SetRoadLimits();

		ClearRoadMap();
		CheckFireBalls();
		CheckTraps();
		CheckNearEnemies();
		FindSuitablePositionOnRoadMap();
		// This runs after road-map placement and before Move. A need found here is armed by the
		// next frame's arrival check.
		CheckIsJumpNeeded();
		SetNewTargetPosition();
		Move();
	}

	public override void Exit()
	{
		base.Exit();
		m_IsJumping = false;
		m_IsJumpNeeded = false;
		m_EnemyBase.m_IsJumping = false;
		m_VerticalDirection.y = 0;
	}

	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		// This is a squared distance, so m_AttackPreparationDistance is in squared units. A passed
		// player takes priority over preparing an attack.
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

		if (m_EnemyBase.CheckPlayerPassed())
			return GlobalVariables.AIStates.PlayerPassed;

		if (m_DistanceFromRunner <= m_EnemyBase.m_AttackPreparationDistance)
			return GlobalVariables.AIStates.AttackPreparation;

		return GlobalVariables.AIStates.None;
	}
}
