/*
 * Decides how an infantry soldier approaches the player before attacking. Enter chooses at random
 * between a straight charge and a pursuit; a pursuit also needs the next waypoint to be free, and
 * it claims that waypoint. In pursuit, the soldier runs to the next waypoint, then side-steps
 * along the road to follow the player's predicted road position. In charge, it keeps following
 * waypoints while aiming at that prediction. InfantryAttack reads m_IsPursuit, and
 * CheckNextStateConditions moves to Attack within the squared m_AttackStartDistance.
 */
using UnityEngine;
using System.Collections;

public class InfantryAttackPreparation : AttackPreparationBase
{
	private MoveBase m_MoveBase;
	private PlayerController m_PlayerController;
	public bool m_IsPursuit;
	public float m_PlayerPosControlTime;
	private bool m_IsPlayerPosControlling = false;
	public float m_EstimateCorrectionValue;
	private float m_EstimatedPlayerPosPercentage;
	private string m_ChargeAnimation = "InfantryCharge";
	private Vector3 m_LookPosition;
	private float m_AmountOfMovementOnPursuit = 0;
	public string m_SideWalkAnimation;
	public float m_PursuitSpeedFactor;
	private float m_InternalPursuitSpeed;
	private bool m_IsArrivedWP = false;
	private float m_PrevPositionPercentage;
	public SoundFx m_ChargeSound;
	public bool m_ChargeSoundPlayed;

	public override void Start()
	{
		base.Start();
		m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
		m_PlayerController = GlobalVariables.m_PlayerController;
	}

	public override void Enter()
	{
		m_EnemyBase.m_HasHeGoneAttackPreparationState = true;
		m_ChargeSoundPlayed = false;

		// With int arguments, Random.Range(0, 2) returns 0 or 1. So half of all entries charge
		// outright, and the other half pursue only if the next waypoint is not occupied.
		if(Random.Range(0, 2) == 0)
		{
			m_IsPursuit = false;
		}
		else if(!m_EnemyBase.m_NextWP.m_IsOccupied)
		{
			m_EnemyBase.m_NextWP.m_IsOccupied = true;
			m_IsPursuit = true;
		}
		else
			m_IsPursuit = false;
	}

	public override void Execute()
	{
		if (m_IsPursuit)
		{
			if (!m_IsPlayerPosControlling)
				StartCoroutine("StartPlayerPositionControl");
			Pursuit();
		}
		else
		{
			Charge();
		}
		
	}

	public override void OnExit()
	{
		// Stops a delayed charge sound from playing after the state ends. It also resets the flags
		// and speed so the next entry checks arrival again and accelerates from zero.
		StopCoroutine("PlayChargeSound");
		m_MoveBase.m_IsRoadLimitSetted = false;
		m_IsArrivedWP = false;
		m_IsPlayerPosControlling = false;
		m_InternalPursuitSpeed = 0;
	}

	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

		if (m_EnemyBase.CheckPlayerPassed())
			return GlobalVariables.AIStates.PlayerPassed;

		if (m_DistanceFromRunner <= m_EnemyBase.m_AttackStartDistance)
			return GlobalVariables.AIStates.Attack;

		return GlobalVariables.AIStates.None;
	}

	private void Pursuit()
	{
		m_MoveBase.ChangeSpeedSet(SpeedSet.Charge);

		// Once the waypoint is reached, the soldier stays in side-step mode for the rest of this
		// state.
		if(!m_IsArrivedWP)
			m_IsArrivedWP = m_MoveBase.CheckArrivingToNextWP();

		if (m_IsArrivedWP)
		{
			m_IsArrivedWP = true;
			GetRotationToNextWPOrientation();
			m_PrevPositionPercentage = m_EnemyBase.m_PositionPercentage;
			m_MoveBase.SetNewTargetPosition();
			// The side-walk speed is the distance to the new target, clamped to 0..2. It is
			// negated when m_PositionPercentage is below the value captured just before, so the
			// clip plays in reverse. For example, a distance of 3.5 becomes 2, and a lower
			// percentage makes it -2.
			m_AmountOfMovementOnPursuit = Vector3.Distance(MY_TRANSFORM.position, m_EnemyBase.m_TargetPosition);
			m_AmountOfMovementOnPursuit = Mathf.Clamp(m_AmountOfMovementOnPursuit, 0f, 2f);

			m_EnemyBase.m_Animation.CrossFade(m_SideWalkAnimation);
			if(m_EnemyBase.m_PositionPercentage < m_PrevPositionPercentage)
				m_AmountOfMovementOnPursuit = -1f * m_AmountOfMovementOnPursuit;

			m_EnemyBase.m_Animation[m_SideWalkAnimation].speed = m_AmountOfMovementOnPursuit;
			MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);
			// The pursuit speed eases up from zero, the value OnExit resets it to, toward the move
			// speed, so side-stepping starts slowly.
			m_InternalPursuitSpeed = Mathf.Lerp(m_InternalPursuitSpeed, m_EnemyBase.m_MoveSpeed, Time.deltaTime);
			MY_TRANSFORM.position = Vector3.Lerp(MY_TRANSFORM.position, m_EnemyBase.m_TargetPosition, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_InternalPursuitSpeed * m_PursuitSpeedFactor);
		}
		else
		{
			m_EnemyBase.m_Animation.CrossFade(m_ChargeAnimation);
			// Before reaching the waypoint, the soldier aims straight at the player's current road
			// position, with no prediction.
			m_EnemyBase.m_PositionPercentage = m_PlayerController.m_PositionOnRoadWith;
			m_MoveBase.SetNewTargetPosition();
			m_MoveBase.Move();
		}
	}

	private void Charge()
	{
		if (!m_EnemyBase.m_Animation.IsPlaying(m_ChargeAnimation))
			m_EnemyBase.m_Animation.CrossFade(m_ChargeAnimation);

		if(!m_ChargeSoundPlayed && m_ChargeSound != null)
		{
			m_ChargeSoundPlayed = true;
			StartCoroutine("PlayChargeSound");
		}
		
		m_MoveBase.ChangeSpeedSet(SpeedSet.Charge);
		ControlPlayerPosition();

		if (m_MoveBase.CheckArrivingToNextWP())
		{
			m_MoveBase.SetNewNextWP();
			m_MoveBase.SetRoadLimits();

		}
		m_MoveBase.SetNewTargetPosition();
		m_MoveBase.Move();
		
	}

	/// <summary>
	/// The charge sound is delayed one second and only plays if the soldier is still alive. OnExit
	/// cancels it.
	/// </summary>
	private IEnumerator PlayChargeSound()
	{
		yield return new WaitForSeconds(1);
		if (m_EnemyBase.m_IsEnemyAlive)
		{
			m_ChargeSound.PlayWithoutAnyRestriction();
		}
	}

	private void GetRotationToNextWPOrientation()
	{
		m_LookPosition = -m_EnemyBase.m_NextWPTransform.forward;
		m_LookPosition.y = 0;
		m_LookPosition = MY_TRANSFORM.position + m_LookPosition;

		m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
		MY_TRANSFORM.LookAt(m_LookPosition);
		m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;
		MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
	}

	IEnumerator StartPlayerPositionControl()
	{
		m_IsPlayerPosControlling = true;
		yield return new WaitForSeconds(m_PlayerPosControlTime);
		ControlPlayerPosition();
	}

	/// <summary>
	/// Predicts where the player is heading on the road. If the player's road position rose since
	/// the previous value, it adds the correction; if it fell, it subtracts it; then it clamps to
	/// [-1, 1]. For example, prev 0.3, now 0.5 and correction 0.2 give 0.7, while now 0.95 gives
	/// 1.15, clamped to 1.
	/// </summary>
	private void ControlPlayerPosition()
	{
		if (m_PlayerController.m_PreviousPositionOnRoadWith - m_PlayerController.m_PositionOnRoadWith < 0)
		{
			m_EstimatedPlayerPosPercentage = m_PlayerController.m_PositionOnRoadWith + m_EstimateCorrectionValue;
		}
		else if (m_PlayerController.m_PreviousPositionOnRoadWith - m_PlayerController.m_PositionOnRoadWith > 0)
		{
			m_EstimatedPlayerPosPercentage = m_PlayerController.m_PositionOnRoadWith - m_EstimateCorrectionValue;
		}
		else
			m_EstimatedPlayerPosPercentage = m_PlayerController.m_PositionOnRoadWith;

		m_EstimatedPlayerPosPercentage = Mathf.Clamp(m_EstimatedPlayerPosPercentage, -1f, 1f);
		m_EnemyBase.m_PositionPercentage = m_EstimatedPlayerPosPercentage;
		m_IsPlayerPosControlling = false;
	}
}
