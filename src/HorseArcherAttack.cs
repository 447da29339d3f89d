/*
 * Attack state of the horse archer. The first Execute starts a coroutine that waits, re-checks
 * angle and line of sight through HorseArcherAttackPreparation, then either cross-fades the
 * rider's attack animation or marks the attack complete. Meanwhile LateUpdate turns the spine and
 * rib cage toward the player. Animation events then call Throw, which launches a pooled spear, and
 * FinalizeAttack, which shows the held spear again and completes the attack.
 */
using UnityEngine;
using System.Collections;

public class HorseArcherAttack:AttackBase
{	
	MoveBase m_MoveBase;
	HorseArcherAttackPreparation m_HorseArcherAP;
	HorseArcher m_HorseArcher;
	bool m_IsAttackComplete;
	bool m_IsAttacking;
	public string m_AttackAnimation;
	public GameObject m_Spear;
	float m_ElapsedTime;
	float m_RotateAngle;
	Vector3 m_CrossVectorForBodyRotation;
	PlayerSide m_PlayerSide;
	PlayerSide m_PrevPlayerSide;
	Quaternion m_SpineTargetRotation;
	public float m_BodyRotationFactor;
	float m_BodyRotationWaitTime=1f;
	public float m_MaxBodyRotationAngle=100f;
	Transform m_SpearTransform;
	FixedTimeArrow m_ThrownSpear;
	Transform m_SpearTrail;
	public Transform m_SpearSpawnPoint;
	public SoundFx m_ThrowArrowSound;
	
	public override void Start()
	{
		base.Start();
		m_MoveBase=MY_TRANSFORM.GetComponent<MoveBase>();
		m_HorseArcherAP=MY_TRANSFORM.GetComponent<HorseArcherAttackPreparation>();
		m_HorseArcher=MY_TRANSFORM.GetComponent<HorseArcher>();
		// The wait shrinks as speed grows: with m_GlobalSpeedFactor 1 and m_BodyRotationFactor 2
		// it becomes 0.5 s.
		m_BodyRotationWaitTime=m_BodyRotationWaitTime/(GlobalVariables.m_GlobalSpeedFactor*m_BodyRotationFactor);
	}
	/// <summary>
	/// LateUpdate runs after animation has posed the bones, so the twist overrides the animated
	/// pose.
	/// </summary>
	void LateUpdate()
	{
		if(m_IsActive) AdjustBodyRotation();
	}
	public override void Enter()
	{	
		m_IsAttackComplete=false;
	}
	public override void Execute()
	{
		if(!m_IsAttacking)
		{
			m_IsAttacking=true;
			StartCoroutine("WaitForBodyRotation");
		}
		m_MoveBase.Execute();
	}
	/// <summary>
	/// Finds each bone's target by rotating it from its default pose and restoring it, then lerps
	/// the bone toward that target by elapsed time. The angle is capped at m_MaxBodyRotationAngle
	/// and split in half between spine and rib cage. With the default cap, 140 degrees gives 50
	/// each, or -50 when the player is on the left.
	/// </summary>
	void AdjustBodyRotation()
	{		
		m_ElapsedTime+=Time.deltaTime;
		m_RotateAngle=m_HorseArcherAP.m_AttackAngle;
		if(m_RotateAngle>m_MaxBodyRotationAngle) m_RotateAngle=m_MaxBodyRotationAngle;
		m_CrossVectorForBodyRotation=Vector3.Cross(m_HorseArcherAP.m_MyForwardVectorOnTwoDimension,m_HorseArcherAP.m_VectorFromMeToPlayer);
		// The 2D vectors widen with z 0, so the sign of the cross product's z gives the side. When
		// z is exactly 0, the previous side is kept and a side change restarts the lerp.
		if(m_CrossVectorForBodyRotation.z>0) 
		{
			m_PlayerSide=PlayerSide.Left;
			m_RotateAngle=-m_RotateAngle;
		}
		else if(m_CrossVectorForBodyRotation.z<0) m_PlayerSide=PlayerSide.Right;
		if(m_PlayerSide!=m_PrevPlayerSide) m_ElapsedTime=0f;
		m_PrevPlayerSide=m_PlayerSide;
		m_HorseArcher.m_Spine.localRotation=m_HorseArcher.m_SpineDefaultLocalRotation;
		m_HorseArcher.m_Spine.Rotate(Vector3.left,m_RotateAngle*0.5f,Space.Self);
		m_HorseArcher.m_SpineTargetLocalRotation=m_HorseArcher.m_Spine.localRotation;
		m_HorseArcher.m_Spine.localRotation=m_HorseArcher.m_SpineDefaultLocalRotation;
		m_HorseArcher.m_RibCage.localRotation=m_HorseArcher.m_RibCageDefaultLocalRotation;
		m_HorseArcher.m_RibCage.Rotate(Vector3.left,m_RotateAngle*0.5f,Space.Self);
		m_HorseArcher.m_RibCageTargetLocalRotation=m_HorseArcher.m_RibCage.localRotation;
		m_HorseArcher.m_RibCage.localRotation=m_HorseArcher.m_RibCageDefaultLocalRotation;		
		m_HorseArcher.m_Spine.localRotation=Quaternion.Lerp(m_HorseArcher.m_SpineDefaultLocalRotation,m_HorseArcher.m_SpineTargetLocalRotation,m_ElapsedTime*GlobalVariables.m_GlobalSpeedFactor*m_BodyRotationFactor);
		// Saved so HorseArcherAttackPreparation can ease back from the last pose.
		m_HorseArcher.m_SpineLastLocalRotation=m_HorseArcher.m_Spine.localRotation;
		m_HorseArcher.m_RibCage.localRotation=Quaternion.Lerp(m_HorseArcher.m_RibCageDefaultLocalRotation,m_HorseArcher.m_RibCageTargetLocalRotation,m_ElapsedTime*GlobalVariables.m_GlobalSpeedFactor);
		m_HorseArcher.m_RibCageLastLocalRotation=m_HorseArcher.m_RibCage.localRotation;
	}
	IEnumerator WaitForBodyRotation()
	{
		yield return new WaitForSeconds(m_BodyRotationWaitTime);
		m_HorseArcherAP.CheckAttackAngle();
		m_HorseArcherAP.CheckPlayerVisibility();
		// Attacks only if the player is still visible and within the angle, and the state is still
		// active. Otherwise the attack is marked complete at once.
		if(m_HorseArcherAP.m_IsAttackAngleConvenient && m_HorseArcherAP.m_IsPlayerVisible && m_IsActive) m_HorseArcher.m_MountedManAnimation.CrossFade(m_AttackAnimation);
		else m_IsAttackComplete=true;
	}
	public void Throw()
	{
		m_HorseArcherAP.CheckPlayerVisibility();
		m_HorseArcherAP.CheckAttackAngle();
		// If the target is lost at release, nothing is thrown and the held spear stays visible.
		if(!m_HorseArcherAP.m_IsPlayerVisible || !m_HorseArcherAP.m_IsAttackAngleConvenient) return;
		m_Spear.SetActive(false);
		m_SpearTransform=null;
		m_SpearTransform=ObjectPool.GetIdleSpear();
		// Parenting and then zeroing the local position moves the pooled spear to the held spear.
		// Unparenting keeps that world position.
		m_SpearTransform.parent=m_Spear.transform;
		m_SpearTransform.localPosition=Vector3.zero;
		m_SpearTransform.parent=null;
		m_ThrownSpear=m_SpearTransform.GetComponent<FixedTimeArrow>();
		m_ThrownSpear.m_IsHorseArcher=true;
		
		m_SpearTrail=ObjectPool.GetIdleArrowTrail();
		m_SpearTrail.parent=m_SpearTransform;
		m_SpearTrail.localPosition=Vector3.zero;
		m_SpearTrail.localRotation=Quaternion.identity;
		
		m_ThrownSpear.m_TrailTransform=m_SpearTrail;
		m_ThrownSpear.Initialize();
		if(m_ThrowArrowSound!=null) m_ThrowArrowSound.Play();
	}
	public void FinalizeAttack()
	{
		m_Spear.SetActive(true);
		m_IsAttackComplete=true;
	}
	/// <summary>
	/// m_FleeStartDistance is compared with a squared distance, so a value of 25 means 5 units.
	/// None keeps the attack running until it is complete.
	/// </summary>
	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		m_DistanceFromRunner=(m_EnemyBase.m_PlayerTransform.position-MY_TRANSFORM.position).sqrMagnitude;
		if(m_EnemyBase.CheckPlayerPassed() && m_IsAttackComplete) return GlobalVariables.AIStates.PlayerPassed;
		if(m_DistanceFromRunner<=m_EnemyBase.m_FleeStartDistance && m_IsAttackComplete) return GlobalVariables.AIStates.Flee;
		if(m_IsAttackComplete) return GlobalVariables.AIStates.AttackPreparation;		
		return GlobalVariables.AIStates.None;
	}
	public override void Exit()
	{
		StopCoroutine("WaitForBodyRotation");
		m_IsAttackComplete=false;
		m_IsAttacking=false;
		m_ElapsedTime=0f;
		m_PlayerSide=PlayerSide.None;
	}
}
