/*
 * Runs the attack state of the trap-laying enemy. Enter takes one or two idle traps from
 * ObjectPool, following TrapperAttackPreparation's m_TrapCount, and places them across the road at
 * the previous waypoint. Execute starts StartAnimation once. That coroutine activates the traps,
 * moves each rope onto m_TrapperHand after 0.6 s, returns it 1.4 s later, and marks the attack
 * complete. CheckNextStateConditions turns completion into Flee. When a needed trap is missing,
 * Enter marks completion immediately, so the state flees without laying any trap.
 */
using UnityEngine;
using System.Collections;

public class TrapperAttack : AttackBase
{
	#region SELF_VARIABLES

	private TrapperAttackPreparation m_Tap;

	public Transform m_TrapperHand;

	private bool m_IsAnimationStarted;

	public string m_ActiveAnimation;

	private Transform[] m_TrapTransforms;
	private Trap[] m_Traps;

	private bool m_IsActivateComplete;

	private Transform m_TrapWP;
	private Vector3 m_LeftTrapPos;
	private Vector3 m_CenterTrapPos;
	private Vector3 m_RightTrapPos;

	private Vector3 m_TrapOrientation;

	#endregion


	#region BASE_METHODS

	public override void Start()
	{
		base.Start();
		// Sized for at most two traps; an m_TrapCount above 2 would index past these arrays.
		m_TrapTransforms = new Transform[2];
		m_Traps = new Trap[2];
		this.m_Tap = MY_TRANSFORM.GetComponent<TrapperAttackPreparation>();
	}

	public override void Enter()
	{
		m_IsActivateComplete = false;

		#region TRAP_NULLS_CONTROL

		/// trap control
		for (int i = 0; i < m_Tap.m_TrapCount; i++)
		{
			// GetIdleTrap can return null when no trap is idle; the check below treats a null slot
			// as an aborted attack.
			m_TrapTransforms[i] = ObjectPool.GetIdleTrap();
			if (m_TrapTransforms[i] != null)
			{
				m_Traps[i] = m_TrapTransforms[i].GetComponent<Trap>();
			}
		}

		// Example: with a count of 2 and only one trap available, the attack is marked complete
		// and nothing is positioned or animated.
		if ((m_Tap.m_TrapCount == 1 && m_TrapTransforms[0] == null) ||
			(m_Tap.m_TrapCount == 2 && (m_TrapTransforms[0] == null || m_TrapTransforms[1] == null)))
		{
			m_IsActivateComplete = true;
		}

		#endregion


		#region TRAP_ACTIVATION

		else
		{
            m_TrapWP = m_EnemyBase.m_NextWP.m_PreviousWayPoint;
			m_LeftTrapPos = CalculateTrapPosition(m_Tap.m_LeftTrapPositionPercentage);
			m_CenterTrapPos = CalculateTrapPosition(m_Tap.m_CenterTrapPositionPercentage);
			m_RightTrapPos = CalculateTrapPosition(m_Tap.m_RightTrapPositionPercentage);
			// Traps face against the waypoint's forward direction; StartAnimation applies this
			// with LookAt.
			m_TrapOrientation = -m_TrapWP.forward;

			SetTrapsToPositions();
		}

		#endregion
	}

	/// <summary>
	/// Single-trap types use slot 0. LeftAndCenter puts slot 0 left and slot 1 centre, while the
	/// final else puts slot 0 centre and slot 1 right. Slot 0 is never null here because Enter only
	/// calls this after its null check.
	/// </summary>
	void SetTrapsToPositions()
	{
		if (m_Tap.m_TrapType == TrapType.LeftTrap)
		{
			m_TrapTransforms[0].position = m_LeftTrapPos;
			m_Traps[0].m_PositionPercentage = m_Tap.m_LeftTrapPositionPercentage;
			m_Traps[0].WPTransform = m_TrapWP;

		}
		else if (m_Tap.m_TrapType == TrapType.RightTrap)
		{
			m_TrapTransforms[0].position = m_RightTrapPos;
			m_Traps[0].m_PositionPercentage = m_Tap.m_RightTrapPositionPercentage;
			m_Traps[0].WPTransform = m_TrapWP;
		}
		else if (m_Tap.m_TrapType == TrapType.CenterTrap)
		{
			m_TrapTransforms[0].position = m_CenterTrapPos;
			m_Traps[0].m_PositionPercentage = m_Tap.m_CenterTrapPositionPercentage;
			m_Traps[0].WPTransform = m_TrapWP;
		}
		else if (m_Tap.m_TrapType == TrapType.LeftAndCenter)
		{
			m_TrapTransforms[0].position = m_LeftTrapPos;
			m_Traps[0].m_PositionPercentage = m_Tap.m_LeftTrapPositionPercentage;
			m_Traps[0].WPTransform = m_TrapWP;

			if (m_TrapTransforms.Length == 2 && m_TrapTransforms[1] != null)
			{
				m_TrapTransforms[1].position = m_CenterTrapPos;
				m_Traps[1].m_PositionPercentage = m_Tap.m_CenterTrapPositionPercentage;
				m_Traps[1].WPTransform = m_TrapWP;
			}
		}
		else // RightAndCenter
		{
			m_TrapTransforms[0].position = m_CenterTrapPos;
			m_Traps[0].m_PositionPercentage = m_Tap.m_CenterTrapPositionPercentage;
			m_Traps[0].WPTransform = m_TrapWP;

			if (m_TrapTransforms.Length == 2 && m_TrapTransforms[1] != null)
			{
				m_TrapTransforms[1].position = m_RightTrapPos;
				m_Traps[1].m_PositionPercentage = m_Tap.m_RightTrapPositionPercentage;
				m_Traps[1].WPTransform = m_TrapWP;
			}
		}
	}

	/// <summary>
	/// The offset runs along the previous waypoint's right axis, scaled by half the road width.
	/// Example: a percentage of -0.6 on a road width of 10 gives -3, which puts the trap 3 units to
	/// the left of the waypoint.
	/// </summary>
	Vector3 CalculateTrapPosition(float positionPercentage)
	{
		m_TrapWP = m_EnemyBase.m_NextWP.m_PreviousWayPoint;
		return m_EnemyBase.m_NextWP.m_PreviousWayPoint.right * (positionPercentage * m_EnemyBase.m_NextWP.m_PreviousWayPointScript.m_RoadWith * 0.5f) + m_EnemyBase.m_NextWP.m_PreviousWayPoint.position;
	}

	public override void Execute()
	{
		// Execute runs every frame, and the flag set inside the coroutine stops it from being
		// started twice; an aborted or finished attack skips it entirely.
		if (m_IsAnimationStarted || m_IsActivateComplete)
			return;
		StartCoroutine("StartAnimation");
	}

	public IEnumerator StartAnimation()
	{
		this.m_IsAnimationStarted = true;
		m_EnemyBase.m_Animation.CrossFade(m_ActiveAnimation);

		for (int i = 0; i < m_Tap.m_TrapCount; i++)
		{
			m_Traps[i].Activate();
		}

		#region WAIT_FOR_RELEASE_TRAP

		yield return new WaitForSeconds(0.6f);
		for (int i = 0; i < m_Tap.m_TrapCount; i++)
		{
			if (m_TrapTransforms[i] != null)
			{
				m_TrapTransforms[i].LookAt(m_TrapTransforms[i].position + m_TrapOrientation);

				// The rope is attached to the hand with a zero local offset, so it follows the
				// hand during the throw.
				m_Traps[i].m_Rope.parent = m_TrapperHand;
				m_Traps[i].m_Rope.localPosition = Vector3.zero;
				m_Traps[i].m_Rope.localRotation = Quaternion.identity;
			}
		}
		yield return new WaitForSeconds(1.4f);
		for (int i = 0; i < m_Tap.m_TrapCount; i++)
		{
			// The rope returns to the trap only while the enemy is alive; otherwise it stays on
			// the hand until the trap's ReturnDefault reparents it.
			if (m_EnemyBase.m_IsEnemyAlive)
			{
				m_Traps[i].m_Rope.parent = m_TrapTransforms[i];
			}
		}

		#endregion

		m_IsActivateComplete = true;
	}

	public override void Exit()
	{
		// Traps are deactivated only when the attack had not finished, so completed traps stay
		// armed until their own lifetime pools them.
		this.StopCoroutine("StartAnimation");
		m_EnemyBase.m_Animation.Stop(m_ActiveAnimation);

		for (int i = 0; i < m_Tap.m_TrapCount; i++)
		{
			if (m_TrapTransforms[i] != null && !m_IsActivateComplete)
			{
				m_Traps[i].Deactivate();
			}
		}
		m_IsActivateComplete = false;
		m_IsAnimationStarted = false;
	}

	#endregion


	#region CHECK_TRANSIATION_CONDITIONS

	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		this.m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

		/// Player Passed
		if (m_EnemyBase.CheckPlayerPassed())
		{
			return GlobalVariables.AIStates.PlayerPassed;
		}
		else if (m_IsActivateComplete)
		{
			return GlobalVariables.AIStates.Flee;
		}
		else
		{
			return GlobalVariables.AIStates.None;
		}

	}

	#endregion
}
