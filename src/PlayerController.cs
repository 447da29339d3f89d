using UnityEngine;

/// <summary>
/// Rides the player along the waypoint chain of the tiles. The rider is placed on the segment from
/// the waypoint last passed to the next one, at m_PositionOnRoadWith across the road (-1 left edge,
/// 1 right edge). At a fork the segment runs to the middle of both branches, across both, and the
/// branch on the rider's side is taken on arrival.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public float m_PlayerSpeed;
	public float m_PlayerTopSpeed = 4f;
	public float m_Acceleration = 2f;
	// Sideways speed at full steering, in the same units as m_PlayerSpeed.
	public float m_SteerSpeed = 2f;
	// A jump peaks at m_JumpSpeed² / (2 m_Gravity) = 2.5: over the low obstacles (1.5 high), not over the tall ones (3).
	public float m_JumpSpeed = 10f;
	public float m_Gravity = 20f;
	public float m_ImpactDuration = 0.3f;

	public Transform m_AimPoint;
	public Animation m_RiderAnimation;
	public Animation m_RiderHorseAnimation;

	public WayPoint[] m_NextWayPoints = new WayPoint[2];
	public Transform[] m_NextWayPointTransforms = new Transform[2];
	public Transform m_PreviousWP;
	public WayPoint m_PreviousWPScript;

	public float m_PositionOnRoadWith;
	public float m_PreviousPositionOnRoadWith;
	// World-space push set by enemies each frame; applied and cleared here.
	public Vector3 m_AvoidVector;
	// Steering from PlayerInputs, -1 (left) to 1 (right).
	public float m_Steer;
	// Road length ridden since Reset.
	public float m_DistanceTravelled;

	public bool m_IsPlayerGrounded = true;
	public bool m_IsLandAnimationPlaying;

	private string _LandAnimation = "Land";
	private float _SegmentProgress;
	private float _Height;
	private float _VerticalSpeed;
	private Vector3 _Impact;
	private float _ImpactTime;
	private Vector3 _AxePush;
	private CameraOrientation _CameraOrientation;

	void Start()
	{
		_CameraOrientation = (CameraOrientation)FindObjectOfType(typeof(CameraOrientation));
		Reset();
	}

	/// <summary>
	/// Back to the first waypoint of the TileManager's current tile, standing, for a new run.
	/// </summary>
	public void Reset()
	{
		m_PlayerSpeed = 0f;
		m_PositionOnRoadWith = m_PreviousPositionOnRoadWith = 0f;
		m_AvoidVector = _AxePush = _Impact = Vector3.zero;
		_ImpactTime = m_ImpactDuration;
		m_Steer = 0f;
		m_DistanceTravelled = 0f;
		_Height = _VerticalSpeed = 0f;
		m_IsPlayerGrounded = true;
		m_IsLandAnimationPlaying = false;
		m_NextWayPoints[0] = m_NextWayPoints[1] = null;
		m_NextWayPointTransforms[0] = m_NextWayPointTransforms[1] = null;
		PlaceAtStart();
	}

	private bool PlaceAtStart()
	{
		if (GlobalVariables.m_TileManager == null)
		{
			GlobalVariables.m_TileManager = (TileManager)FindObjectOfType(typeof(TileManager));
		}
		if (GlobalVariables.m_TileManager == null || GlobalVariables.m_TileManager.m_CurrentTile == null)
		{
			return false;
		}
		_SegmentProgress = 0f;
		SetPrevious(GlobalVariables.m_TileManager.m_CurrentTile.GetComponent<Tile>().m_FirstWayPoint);
		if (m_NextWayPoints[0] == null)
		{
			return false;
		}
		Place();
		return true;
	}

	private void SetPrevious(WayPoint wp)
	{
		m_PreviousWPScript = wp;
		m_PreviousWP = wp.transform;
		for (int i = 0; i < 2; i++)
		{
			m_NextWayPointTransforms[i] = wp.m_NextWayPoints != null && i < wp.m_NextWayPoints.Length ? wp.m_NextWayPoints[i] : null;
			m_NextWayPoints[i] = m_NextWayPointTransforms[i] != null ? m_NextWayPointTransforms[i].GetComponent<WayPoint>() : null;
		}
		if (m_PreviousWP.parent != GlobalVariables.m_TileManager.m_CurrentTile)
		{
			GlobalVariables.m_TileManager.m_CurrentTile = m_PreviousWP.parent;
		}
	}

	private bool IsMoving()
	{
		GlobalVariables.GameStates state = GlobalVariables.m_CurrentGameState;
		if (state == GlobalVariables.GameStates.Continue || state == GlobalVariables.GameStates.Tutorial)
		{
			return true;
		}
		// In the intro the rider sets off once the gate has opened.
		return state == GlobalVariables.GameStates.StartAnimation
			&& (_CameraOrientation == null || _CameraOrientation.m_StartAnimationState >= CameraOrientation.StartAnimaitonStates.PlayerMoving);
	}

	void Update()
	{
		m_PreviousPositionOnRoadWith = m_PositionOnRoadWith;

		if ((m_NextWayPoints[0] == null && !PlaceAtStart()) || !IsMoving())
		{
			m_AvoidVector = _AxePush = Vector3.zero;
			return;
		}

		float scaledTime = Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor;
		if (m_PlayerSpeed < m_PlayerTopSpeed)
		{
			m_PlayerSpeed = Mathf.Min(m_PlayerTopSpeed, m_PlayerSpeed + m_Acceleration * Time.deltaTime);
		}

		// Local-space move of this frame: x across the road, z along it.
		Vector3 move = new Vector3(0f, 0f, m_PlayerSpeed) * scaledTime + _AxePush;
		move.x += Vector3.Dot(m_AvoidVector, transform.right) * scaledTime;
		if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.StartAnimation)
		{
			move.x += m_Steer * m_SteerSpeed * scaledTime;
			// Road assist eases a rider that is not steered back to the middle of the road, at the steering speed.
			if (m_Steer == 0f && GlobalVariables.m_AllData.m_RoadAssist)
			{
				move.x -= Mathf.Clamp(m_PositionOnRoadWith * HalfWidth(Progress()), -m_SteerSpeed * scaledTime, m_SteerSpeed * scaledTime);
			}
		}
		if (_ImpactTime < m_ImpactDuration)
		{
			move += _Impact * (1f - _ImpactTime / m_ImpactDuration) * scaledTime;
			_ImpactTime += Time.deltaTime;
		}
		m_AvoidVector = _AxePush = Vector3.zero;

		m_PositionOnRoadWith = Mathf.Clamp(m_PositionOnRoadWith + move.x / HalfWidth(Progress()), -1f, 1f);
		float progress = _SegmentProgress;
		_SegmentProgress = System.Math.Max(0f, _SegmentProgress + move.z);
		m_DistanceTravelled += _SegmentProgress - progress;

		while (_SegmentProgress >= SegmentLength())
		{
			if (!Advance())
			{
				break;
			}
		}

		UpdateJump();
		Place();
	}

	/// <summary>
	/// Moves on to the next waypoint once the segment is ridden; false when the built road ends
	/// there, where the rider waits on the last waypoint.
	/// </summary>
	private bool Advance()
	{
		WayPoint next = m_NextWayPoints[m_NextWayPoints[1] != null && m_PositionOnRoadWith >= 0f ? 1 : 0];
		if (next.m_NextWayPoints == null || next.m_NextWayPoints.Length == 0 || next.m_NextWayPoints[0] == null)
		{
			m_DistanceTravelled -= _SegmentProgress - SegmentLength();
			_SegmentProgress = SegmentLength();
			return false;
		}

		bool isFork = m_NextWayPoints[1] != null;
		Vector3 roadPosition = RoadPosition(1f);
		_SegmentProgress -= SegmentLength();
		SetPrevious(next);

		// Leaving a fork the across-road value is taken again against the chosen branch alone.
		if (isFork)
		{
			m_PositionOnRoadWith = Mathf.Clamp(Vector3.Dot(roadPosition - m_PreviousWP.position, m_PreviousWP.right) / (m_PreviousWPScript.m_RoadWith * 0.5f), -1f, 1f);
		}
		return true;
	}

	private Vector3 TargetPosition()
	{
		return m_NextWayPoints[1] == null ? m_NextWayPointTransforms[0].position : (m_NextWayPointTransforms[0].position + m_NextWayPointTransforms[1].position) * 0.5f;
	}

	private Vector3 TargetRight()
	{
		return m_NextWayPoints[1] == null ? m_NextWayPointTransforms[0].right : (m_NextWayPointTransforms[1].position - m_NextWayPointTransforms[0].position).normalized;
	}

	private float TargetHalfWidth()
	{
		float width = m_NextWayPoints[0].m_RoadWith;
		if (m_NextWayPoints[1] != null)
		{
			width += (m_NextWayPointTransforms[1].position - m_NextWayPointTransforms[0].position).magnitude;
		}
		return width * 0.5f;
	}

	private float SegmentLength()
	{
		return (TargetPosition() - m_PreviousWP.position).magnitude;
	}

	private float Progress()
	{
		float length = SegmentLength();
		return length > 0f ? Mathf.Clamp01(_SegmentProgress / length) : 1f;
	}

	private float HalfWidth(float t)
	{
		return Mathf.Lerp(m_PreviousWPScript.m_RoadWith * 0.5f, TargetHalfWidth(), t);
	}

	private Vector3 RoadPosition(float t)
	{
		Vector3 right = Vector3.Lerp(m_PreviousWP.right, TargetRight(), t).normalized;
		return Vector3.Lerp(m_PreviousWP.position, TargetPosition(), t) + right * (m_PositionOnRoadWith * HalfWidth(t));
	}

	private void Place()
	{
		float t = Progress();
		Quaternion target = m_NextWayPoints[1] == null ? m_NextWayPointTransforms[0].rotation : Quaternion.Slerp(m_NextWayPointTransforms[0].rotation, m_NextWayPointTransforms[1].rotation, 0.5f);
		transform.position = RoadPosition(t) + Vector3.up * _Height;
		transform.rotation = Quaternion.Slerp(m_PreviousWP.rotation, target, t);
	}

	public void Jump()
	{
		if (!m_IsPlayerGrounded)
		{
			return;
		}
		m_IsPlayerGrounded = false;
		_VerticalSpeed = m_JumpSpeed;
	}

	/// <summary>
	/// On touching down an idle rider plays the "Land" clip; the Runner's idle return clears the
	/// flag, which is asked for here when the clip is over.
	/// </summary>
	private void UpdateJump()
	{
		if (!m_IsPlayerGrounded)
		{
			_Height += _VerticalSpeed * Time.deltaTime;
			_VerticalSpeed -= m_Gravity * Time.deltaTime;
			if (_Height <= 0f)
			{
				_Height = 0f;
				m_IsPlayerGrounded = true;
				if (GlobalVariables.m_Runner.m_RunnerState == RunnerStates.Idle)
				{
					m_RiderAnimation.CrossFade(_LandAnimation);
					m_IsLandAnimationPlaying = true;
				}
			}
		}
		else if (m_IsLandAnimationPlaying && !m_RiderAnimation.IsPlaying(_LandAnimation))
		{
			// An attack started meanwhile returns to idle by itself.
			if (GlobalVariables.m_Runner.m_RunnerState == RunnerStates.Idle)
			{
				GlobalVariables.m_Runner.ReturnIdle();
			}
			else
			{
				m_IsLandAnimationPlaying = false;
			}
		}
	}

	/// <summary>
	/// Knockback in the rider's own axes (z along the road, x across it), fading out over
	/// m_ImpactDuration; a push backwards also takes that much off the speed.
	/// </summary>
	public void ApplyImpact(Vector3 direction, float speed, ImpactType impactType)
	{
		_Impact = direction * speed;
		_ImpactTime = 0f;
		m_PlayerSpeed = System.Math.Max(0f, m_PlayerSpeed + Mathf.Min(0f, _Impact.z));
	}

	/// <summary>
	/// Sideways shove, given every frame while it lasts.
	/// </summary>
	public void ApplyAxeImpact(Vector3 direction, float speed)
	{
		_AxePush += direction * speed * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor;
	}
}
