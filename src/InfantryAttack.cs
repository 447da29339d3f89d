/*
 * Runs an infantry attack in one of two modes, chosen by InfantryAttackPreparation.m_IsPursuit. In
 * charge mode the soldier runs at the player. In pursuit mode it waits, then starts the attack
 * clip once it stands ahead of the player within an angle. Each Execute tests for a hit until one
 * lands; after that the soldier is pushed along the impact vector instead. In pursuit mode,
 * LateUpdate twists the spine and rib cage toward the player. Exit clears the per-attack state so
 * the next entry starts fresh.
 */
using UnityEngine;

public class InfantryAttack : AttackBase
{
	private InfantryAttackPreparation m_IAP;
	private MoveBase m_MoveBase;
	private PlayerController m_PlayerController;

	public string m_AttackAnimation;
	public float m_AttackAnimationStartAngleThreshold;
	private bool m_IsAttackAnimationStarted = false;
	public string m_IdleAnimation;
	public float m_AttackAngleThreshold;
	private float m_AttackAngle = 0;
	public float m_ApplyDamageDistance;
	public int m_DamageAmount;
	private string m_ChargeAnimation = "InfantryCharge";
	/// <summary>
	/// This is the largest turn, in degrees, a charging soldier will make toward the player. If the
	/// needed turn is larger, the target rotation stays at the current one.
	/// </summary>
	private float m_RotationAngleDifferenceThreshold = 80f;

	private Vector3 m_PlayerPosition;
	private Vector3 m_LookPosition;
	private Vector3 m_VectorFromMeToPlayer;
	private float m_RotationAngleDifferenceFromPlayer = 0;
	private float m_TotalRotateAngle = 0;
	private float m_RotateStep = 0;
	public float m_RotateStepFactor;
	private float m_BodyRotationFactor = 0.5f;
	private Vector3 m_CrossVectorForBodyRotation;
	private CollisionAvoidance m_CollisionAvoidance;
	private Vector3 m_ImpactVector = Vector3.zero;
	public float m_ImpactSpeed;
	private float m_ImpactSpeedFactorForEnemy = 0.25f;
	public SoundFx m_AttackSound;

	public override void Start()
	{
		base.Start();
		m_IAP = MY_TRANSFORM.GetComponent<InfantryAttackPreparation>();
		m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
		m_CollisionAvoidance = MY_TRANSFORM.GetComponent<CollisionAvoidance>();
		m_PlayerController = GlobalVariables.m_PlayerController;
	}

	/// <summary>
	/// LateUpdate runs after animation is applied, so the bone rotations added here sit on top of
	/// the animated pose.
	/// </summary>
	void LateUpdate()
	{
		if (m_IsActive)
			AdjustBodyRotation();
	}

	public override void Enter()
	{
		// Picks the opening clip: charge when not pursuing, the attack clip with its sound if the
		// pursuit angle is already met, otherwise idle.
		if (!m_IAP.m_IsPursuit)
		{
			m_EnemyBase.animation.CrossFade(m_ChargeAnimation);
		}
		else if (m_IAP.m_IsPursuit && !m_IsAttackAnimationStarted && CheckAttackAnimationStartAngle())
		{
			if(m_AttackSound != null) m_AttackSound.Play();
			m_EnemyBase.m_Animation.CrossFade(m_AttackAnimation, 0.1f);
			m_IsAttackAnimationStarted = true;
		}
		else
			m_EnemyBase.animation.CrossFade(m_IdleAnimation);
	}

	public override void Execute()
	{
		// The attack clip starts at most once per entry, because m_IsAttackAnimationStarted is
		// only cleared in Exit.
		if (m_IAP.m_IsPursuit && !m_IsAttackAnimationStarted && CheckAttackAnimationStartAngle())
		{
			if (m_AttackSound != null) m_AttackSound.Play();
			m_EnemyBase.m_Animation.CrossFade(m_AttackAnimation);
			m_IsAttackAnimationStarted = true;
		}
		else if (!m_IAP.m_IsPursuit)
		{
			m_MoveBase.ChangeSpeedSet(SpeedSet.Charge);
			GetRotationToRider();
			MY_TRANSFORM.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_MoveSpeed);
			MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);
		}

		// After the first hit, CheckHitThePlayer is skipped until Exit resets the flag. Damage
		// therefore lands once per attack, and later frames only apply the push-back.
		if (!m_IsHitThePlayer)
			m_IsHitThePlayer = CheckHitThePlayer();
		else
			ApplyImpact();
	}

	private bool CheckAttackAnimationStartAngle()
	{
		// Measures the angle between the player's heading and the direction from the player to
		// this soldier. A small angle means the soldier stands ahead of the player. For example,
		// with a threshold of 30, a soldier 20° off the player's heading passes.
		if (Vector3.Angle(m_EnemyBase.m_PlayerTransform.forward, MY_TRANSFORM.position - m_EnemyBase.m_PlayerTransform.position) <= m_AttackAnimationStartAngleThreshold)
		return true;
		return false;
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

	/// <summary>
	/// LookAt is used only to compute the facing toward the player. The real rotation is restored
	/// afterwards, so Execute's Lerp does the actual turning. With the 80° limit, a 60° difference
	/// aims at the player, while 100° keeps the current heading.
	/// </summary>
	private void GetRotationToRider()
	{
		m_RotationAngleDifferenceFromPlayer = 0;

		m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
		MY_TRANSFORM.LookAt(GlobalVariables.m_PlayerTransform.position);
		m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;

		m_RotationAngleDifferenceFromPlayer = Quaternion.Angle(m_EnemyBase.m_TargetRotation, m_EnemyBase.m_CurrentRotation);
		if (m_RotationAngleDifferenceFromPlayer > m_RotationAngleDifferenceThreshold)
			m_EnemyBase.m_TargetRotation = m_EnemyBase.m_CurrentRotation;

		MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
	}

	private bool CheckHitThePlayer()
	{
		// No hit can land while the game runs at the slow-motion time scale.
		if (Time.timeScale == GlobalVariables.m_SlowMotionTimeScale)
			return false;

		m_PlayerPosition = m_EnemyBase.m_PlayerTransform.position;
		// The player's height is flattened to the soldier's, so distance and angle are measured
		// horizontally.
		m_PlayerPosition.y = MY_TRANSFORM.position.y;
		m_VectorFromMeToPlayer = m_PlayerPosition - MY_TRANSFORM.position;

		m_AttackAngle = Vector3.Angle(MY_TRANSFORM.forward, m_VectorFromMeToPlayer);
		// This compares a squared distance, so an m_ApplyDamageDistance of 4 means within 2 units.
		// The soldier must also face the player within m_AttackAngleThreshold.
		if (Vector3.SqrMagnitude(m_PlayerPosition - MY_TRANSFORM.position) <= m_ApplyDamageDistance && m_AttackAngle <= m_AttackAngleThreshold)
		{
			GlobalVariables.m_IsDamageToHorse = true;
			m_EnemyBase.m_Runner.ApplyDamage(m_DamageAmount, MY_TRANSFORM);
			
			// The impact direction is the avoidance vector plus backward. It is kept for
			// ApplyImpact, which moves the soldier along it in local space at a quarter of its
			// move speed.
			m_ImpactVector = m_CollisionAvoidance.m_AvoidanceVector + Vector3.back;
			m_ImpactSpeed = m_EnemyBase.m_MoveSpeed;
			m_PlayerController.ApplyImpact(m_ImpactVector, m_ImpactSpeed, ImpactType.Spear);
			return true;
		}

		return false;
	}

	private void ApplyImpact()
	{
		m_ImpactSpeed = m_EnemyBase.m_MoveSpeed;
		MY_TRANSFORM.Translate(m_ImpactVector * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_ImpactSpeed * m_ImpactSpeedFactorForEnemy);
	}

	private void AdjustBodyRotation()
	{
		// m_AttackAngle comes from the latest CheckHitThePlayer call. Here it gets a sign from the
		// cross product's y, showing which side the player is on, then is clamped: ±threshold once
		// the attack clip has started, ±2×threshold before.
		if (Time.timeScale < 1)
			return;

		if (!m_IAP.m_IsPursuit)
			return;

		m_PlayerPosition = m_EnemyBase.m_PlayerTransform.position;
		m_PlayerPosition.y = MY_TRANSFORM.position.y;
		m_VectorFromMeToPlayer = m_PlayerPosition - MY_TRANSFORM.position;

		m_CrossVectorForBodyRotation = Vector3.Cross(m_VectorFromMeToPlayer, MY_TRANSFORM.forward);
		if (m_CrossVectorForBodyRotation.y > 0)
			m_AttackAngle = -m_AttackAngle;

		if(m_IsAttackAnimationStarted)
			m_AttackAngle = Mathf.Clamp(m_AttackAngle, -m_AttackAngleThreshold, m_AttackAngleThreshold);
		else
			m_AttackAngle = Mathf.Clamp(m_AttackAngle, -(m_AttackAngleThreshold * 2), m_AttackAngleThreshold * 2);
		

		if (!m_IsHitThePlayer)
		{
			// The twist grows by angle×dt×factor each frame until its size reaches the clamped
			// angle, then snaps to it. For example, with angle 20, dt 0.02 and factor 5, the step
			// is 2, so the full 20 is reached after ten frames. Each bone gets half of it.
			m_RotateStep = m_AttackAngle * Time.deltaTime * m_RotateStepFactor;
			if (Mathf.Abs(m_TotalRotateAngle) < Mathf.Abs(m_AttackAngle))
				m_TotalRotateAngle += m_RotateStep;
			else
				m_TotalRotateAngle = m_AttackAngle;

			m_EnemyBase.m_Spine.Rotate(Vector3.up, m_TotalRotateAngle * m_BodyRotationFactor, Space.World);
			m_EnemyBase.m_RibCage.Rotate(Vector3.up, m_TotalRotateAngle * m_BodyRotationFactor, Space.World);
		}
		else
		{
			// After a hit, the twist stays fixed at its last total.
			m_EnemyBase.m_Spine.Rotate(Vector3.up, m_TotalRotateAngle * m_BodyRotationFactor, Space.World);
			m_EnemyBase.m_RibCage.Rotate(Vector3.up, m_TotalRotateAngle * m_BodyRotationFactor, Space.World);
		}
	}

	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

		// Only a passed player ends the attack from here.
		if (m_EnemyBase.CheckPlayerPassed())
			return GlobalVariables.AIStates.PlayerPassed;

		return GlobalVariables.AIStates.None;
	}

	public override void Exit()
	{
		// Clearing m_IsHitThePlayer and the twist values lets the next attack hit again and start
		// untwisted.
		m_IsAttackAnimationStarted = false;
		m_IsHitThePlayer = false;
		m_RotateStep = 0;
		m_TotalRotateAngle = 0;
		m_ImpactVector = Vector3.zero;
	}
}
