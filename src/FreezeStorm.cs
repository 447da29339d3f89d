/*
 * Drives a pooled storm effect through a small state machine ticked by Update. StartFX enters
 * Initialize, where the storm is pinned to the player until a quarter of the fall clip's length
 * has passed. PrepareToMove then aims it at the player's next waypoint and lateral offset, and
 * Move steers it along the waypoint chain while snapping it to the ground. Once elapsed time
 * reaches the duration minus the flare lifetime, it swaps the main and sub effects for the fission
 * burst, and at the full duration it resets and returns itself to ObjectPool. SetTargetPosition
 * must run after TargetWPTransform is set, because it reads both the waypoint transform and its
 * WayPoint component.
 */
using UnityEngine;

public class FreezeStorm : MonoBehaviour 
{
	private Transform MY_TRANSFORM;

	/// <summary>
	/// Forward speed per second, further multiplied by GlobalVariables.m_GlobalSpeedFactor in Move.
	/// </summary>
	private float m_FrezeStormSpeed = 6;

	/// <summary>
	/// Update checks these in declared order, so a single frame can fall through from Initialize
	/// into PrepareToMove and then into Move.
	/// </summary>
	private enum FrezeeStates : byte
	{
		None,
		Initialize,
		PrepareToMove,
		Move,
		Fission
	}

	/// <summary>
	/// Set by the caster before StartFX; the fission burst takes up its last m_FissionTime seconds.
	/// </summary>
	public float m_Duration;
	public float m_ElapsedTime;
	private float m_InitializeElapsedTime;

	private Transform m_TargetWPTransform;
	/// <summary>
	/// Write-only; setting it also caches the WayPoint component, or clears m_TargetWP when given
	/// null, so the two fields stay in step.
	/// </summary>
	public Transform TargetWPTransform
	{
		set 
		{ 
			m_TargetWPTransform = value;

			if (m_TargetWPTransform != null)
			{
				m_TargetWP = m_TargetWPTransform.GetComponent<WayPoint>();
			}
			else
			{
				m_TargetWP = null;
			}
		}
	}

	public WayPoint m_TargetWP;
	private Vector3 m_VectorFromTargetWPToMe;
	/// <summary>
	/// Not assigned in this class, so it keeps its default of zero, and a waypoint counts as
	/// reached once the storm is on or past its forward plane.
	/// </summary>
	private float m_WPArrivingTreshold;

	public float m_Radius = 10;

	private Vector3 m_TargetPosition;
	/// <summary>
	/// Copied from the player in PrepareToMove and scaled by half the road width in
	/// SetTargetPosition.
	/// </summary>
	public float m_TargetPositionPercentage;

	private float m_RayLength = 50;
	/// <summary>
	/// The ground ray starts 2 units above the storm so it still hits the tile when the storm sits
	/// exactly on the surface.
	/// </summary>
	private Vector3 m_RaycastAdjustmentVector = new Vector3(0, 2, 0);
	public LayerMask m_TileLayerMask;
	private RaycastHit m_HitInfo;
	private Vector3 m_RayHitPosition;

	private Quaternion m_CurrentRotation;
	private Quaternion m_TargetRotation;
	private float m_RotationElapsedTime;
	/// <summary>
	/// Scales deltaTime in the rotation lerp, so each turn toward a new target completes in 1/5 =
	/// 0.2 seconds.
	/// </summary>
	private float m_RotationTimeFactor = 5;

	public Animation m_MainPivotAnimation;
	private string m_MainPivotAnimationName = "FallFromTheSky";
	private float m_MainPivotAnimationTime;
	public ParticleSystem m_MainPS;

	public Animation m_MainAnimation;
	private string m_MainAnimationName = "Corvus_Wind04";

	public Animation m_SubPivotAnimation;
	private string m_SubPivotAnimationName = "Rotate360Deg";
	public ParticleSystem m_DustPS;
	public ParticleSystem m_SmokePS;
	public ParticleSystem m_ExternalSmokePS;

	public Animation m_WindExternalPivotAnimation;
	private string m_WindExternalPivotAnimationName = "Rotate360DegSlow";

	public ParticleSystem m_FissionMainPS;
	public ParticleSystem m_FissionFlarePS;
	public ParticleSystem m_FissionShockWavePS;

	private float m_FissionTime;

	public SoundFx m_FreezeMoveSound;
	public SoundFx m_FreezeEndSound;

	private FrezeeStates m_State;

	private void Awake()
	{   
		// Keeps pooled storms alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		MY_TRANSFORM = transform;
        // Fission starts this many seconds before m_Duration so the flare lifetime ends as the
        // storm is pooled; a duration of 8 with a 1.5 second flare lifetime enters Fission at 6.5.
        m_FissionTime = m_FissionFlarePS.startLifetime;
        m_MainPivotAnimationTime = m_MainPivotAnimation.clip.length;
    }

	void Update()
	{
		// On restart the storm stops everything and returns to the pool, whatever state it is in.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
		{
			ResetFX();

			ObjectPool.AddIdleFreezeStorm(this);
			return;
		}

		if (m_State == FrezeeStates.Initialize)
		{
			// While initializing, the storm follows the player's position every frame.
			m_InitializeElapsedTime += Time.deltaTime;
			MY_TRANSFORM.position = GlobalVariables.m_PlayerTransform.position;

			//4 times because preview animation playing 4 times speedier than actual playing
			if (m_InitializeElapsedTime < m_MainPivotAnimationTime * 0.25f)
			{
				return;
			}
			else
			{
				m_State = FrezeeStates.PrepareToMove;
			}
		}

		if (m_State == FrezeeStates.PrepareToMove)
		{
			// Also refreshes m_TargetWP through the property setter before SetTargetPosition reads
			// it.
			TargetWPTransform = GlobalVariables.m_PlayerController.m_NextWayPointTransforms[0];

			m_TargetPositionPercentage = GlobalVariables.m_PlayerController.m_PositionOnRoadWith;

			SetTargetPosition();

			SetSubPSEmitions(true);

			m_State = FrezeeStates.Move;
		}

		// The Initialize branch returns early, so the intro time is not counted toward m_Duration.
		m_ElapsedTime += Time.deltaTime;

		if (m_State == FrezeeStates.Move)
		{
			// For example, a duration of 8 and a fission time of 1.5 switches at an elapsed time
			// of 6.5.
			if (m_ElapsedTime >= (m_Duration - m_FissionTime))
			{
                if (m_FreezeMoveSound != null)
                {
                    m_FreezeMoveSound.Stop();
                }

                if(m_FreezeEndSound != null)
                {
                    m_FreezeEndSound.Play();
                }
                
				m_State = FrezeeStates.Fission;
				SetMainPSEmitions(false);
				SetSubPSEmitions(false);

				SetFissionPSEmitions(true);
			}
			else
			{
				// Returns so nothing further runs this frame while the storm is still moving.
				Move();
				return;
			}
		}

		// Fission can be entered above or from SetNewTargetWPTransform at the end of the waypoint
		// chain; either way the storm is pooled once the full duration has elapsed.
		if (m_State == FrezeeStates.Fission && m_ElapsedTime >= m_Duration)
		{
			ResetFX();

			ObjectPool.AddIdleFreezeStorm(this);

			return;
		}
    }


	/// <summary>
	/// Each frame it switches waypoint if the current one has been passed, eases rotation toward
	/// the aim from SetTargetPosition, advances in local space and then drops onto the ground.
	/// </summary>
	public void Move()
	{
		if (CheckArrivingToNextWP())
		{
			SetNewTargetWPTransform();
		}

		//Lerp rotation
		m_RotationElapsedTime += Time.deltaTime * m_RotationTimeFactor;

		// SetTargetPosition resets m_RotationElapsedTime to zero, so every new target starts a
		// fresh 0-to-1 ease from the rotation held at that moment.
		MY_TRANSFORM.rotation = Quaternion.Lerp(m_CurrentRotation, m_TargetRotation, m_RotationElapsedTime);

		//goes forward
		if (m_TargetWP != null && m_TargetWP.m_NextWayPoints != null)
		{
			// Forward motion only happens while the target waypoint has a successor array;
			// otherwise the storm only rotates and re-grounds.
			MY_TRANSFORM.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_FrezeStormSpeed);
		}

		SetPositionToGround();
	}


	/// <summary>
	/// At a two-way fork it follows the side the player is on; otherwise it takes index 0. With no
	/// successors it switches to Fission.
	/// </summary>
	private void SetNewTargetWPTransform()
	{
		if (m_TargetWP == null || m_TargetWP.m_NextWayPoints == null || m_TargetWP.m_NextWayPoints.Length == 0)
		{
			m_State = FrezeeStates.Fission;
			return;
		}

		if ((m_TargetWP.m_NextWayPoints.Length == 2) && (m_TargetWP.m_NextWayPoints[1] != null))
		{
			if (GlobalVariables.m_PlayerController.m_PositionOnRoadWith < 0)
			{
				TargetWPTransform = m_TargetWP.m_NextWayPoints[0];
			}

			else if (GlobalVariables.m_PlayerController.m_PositionOnRoadWith > 0)
			{
				TargetWPTransform = m_TargetWP.m_NextWayPoints[1];
			}

			else
			{
				// Integer Random.Range excludes the upper bound, so this yields index 0 or 1.
				TargetWPTransform = (m_TargetWP.m_NextWayPoints[Random.Range(0, 2)]);
			}
		}

		else
		{
			TargetWPTransform = (m_TargetWP.m_NextWayPoints[0]);
		}

		SetTargetPosition();
	}


	/// <summary>
	/// Projects the offset from the waypoint onto its forward axis; a waypoint facing +z at z=10
	/// with the storm at z=10.3 gives 0.3, which counts as arrived with a zero threshold.
	/// </summary>
	private bool CheckArrivingToNextWP()
	{
		m_VectorFromTargetWPToMe = MY_TRANSFORM.position - m_TargetWPTransform.position;

		//if passes the WP, then
		if (Vector3.Dot(m_TargetWPTransform.forward, m_VectorFromTargetWPToMe) >= m_WPArrivingTreshold)
		{
			return true;
		}

		return false;
	}


	public void SetTargetPosition()
	{
		//so its local position has not changed,  
		//we are simulating original point, 
		//then we are getting target
		//then we are back to its original points

		m_RotationElapsedTime = 0;

		// The aim point is the waypoint position plus its right axis times percentage times half
		// the road width; a road width of 8 and a percentage of 0.5 put it 2 units to the right.
		m_TargetPosition = m_TargetWPTransform.right;

		//0 mid, 1 right, -1 left      
		m_TargetPosition *= (m_TargetPositionPercentage) * m_TargetWP.m_RoadWith * 0.5f;

		m_TargetPosition += m_TargetWPTransform.position;

		// A caller can reach this before Start has run, so the transform is cached here too.
		if (MY_TRANSFORM == null)
		{
			MY_TRANSFORM = transform;
		}
		//current
		m_CurrentRotation = MY_TRANSFORM.rotation;

		MY_TRANSFORM.LookAt(m_TargetPosition);

		//target
		m_TargetRotation = MY_TRANSFORM.rotation;

		//goback to current
		MY_TRANSFORM.rotation = m_CurrentRotation;
	}

	private void SetPositionToGround()
	{
		// If the downward ray finds no tile within 50 units, the position is left unchanged for
		// this frame.
		if (Physics.Raycast(MY_TRANSFORM.position + m_RaycastAdjustmentVector, Vector3.down, out m_HitInfo, m_RayLength, m_TileLayerMask))
		{
			m_RayHitPosition = m_HitInfo.point;
			MY_TRANSFORM.position = m_RayHitPosition;
		}
	}

	/// <summary>
	/// Only the main fall effects start here; the sub effects wait for PrepareToMove, and the
	/// timers were zeroed by ResetFX before the storm was pooled.
	/// </summary>
	public void StartFX()
	{
		m_State = FrezeeStates.Initialize;

		SetMainPSEmitions(true);

		if (m_FreezeMoveSound != null)
		{
			m_FreezeMoveSound.Play();
		}
	}

	/// <summary>
	/// Stopping also clears the particles, so a reused instance shows nothing left over from its
	/// last run.
	/// </summary>
	private void SetSubPSEmitions(bool isStart)
	{
		if (isStart)
		{
			m_SubPivotAnimation.Play(m_SubPivotAnimationName);
			m_WindExternalPivotAnimation.Play(m_WindExternalPivotAnimationName);

			m_DustPS.Play();
			m_SmokePS.Play();
			m_ExternalSmokePS.Play();
		}
		else
		{
			m_SubPivotAnimation.Stop(m_SubPivotAnimationName);
			m_WindExternalPivotAnimation.Stop(m_WindExternalPivotAnimationName);

			m_DustPS.Stop();
			m_DustPS.Clear();
			m_SmokePS.Stop();
			m_SmokePS.Clear();
			m_ExternalSmokePS.Stop();
			m_ExternalSmokePS.Clear();
		}
	}

	private void SetMainPSEmitions(bool isStart)
	{
		if (isStart)
		{
			m_MainPivotAnimation.Play(m_MainPivotAnimationName);
			m_MainAnimation.Play(m_MainAnimationName);

			m_MainPS.Play();
		}
		else
		{
			m_MainPivotAnimation.Stop(m_MainPivotAnimationName);
			m_MainAnimation.Stop(m_MainAnimationName);
			m_MainAnimation.Stop(m_MainAnimationName);
			m_MainPS.Stop();
			m_MainPS.Clear();
		}
	}

	private void SetFissionPSEmitions(bool isStart)
	{
		if (isStart)
		{
			m_FissionMainPS.Play();
			m_FissionShockWavePS.Play();
			m_FissionFlarePS.Play();
		}
		else
		{
			m_FissionMainPS.Stop();
			m_FissionMainPS.Clear();
			m_FissionShockWavePS.Stop();
			m_FissionShockWavePS.Clear();

			m_FissionFlarePS.Stop();
			m_FissionFlarePS.Clear();
		}
	}

	/// <summary>
	/// Called on both pooling paths in Update before the storm goes back to the pool.
	/// </summary>
	public void ResetFX()
	{
		m_State = FrezeeStates.None;

		m_ElapsedTime = 0;
        m_InitializeElapsedTime = 0;

		SetMainPSEmitions(false);
		SetSubPSEmitions(false);
		SetFissionPSEmitions(false);

        if (m_FreezeMoveSound != null)
        {
            m_FreezeMoveSound.Stop();
        }
	}

	/// <summary>
	/// Starts every effect group at once; ResetAtSpawn below stops and clears them all.
	/// </summary>
	public void InitializeAtSpawn()
	{
		SetMainPSEmitions(true);
		SetSubPSEmitions(true);
		SetFissionPSEmitions(true);
	}

	public void ResetAtSpawn()
	{
		SetMainPSEmitions(false);
		SetSubPSEmitions(false);
		SetFissionPSEmitions(false);
	}
}
