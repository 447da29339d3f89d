/*
 * Attack state for the archer enemy: Execute restarts the attack animation and launches the Throw
 * coroutine unless one is already running. After a 1.4 second wind-up, Throw re-checks range,
 * life, road slope and player visibility, then takes a spear and trail from the object pool, hides
 * the held spear and launches the thrown one. While the state is active, LateUpdate twists the
 * spine toward the player each frame. CheckNextStateConditions asks for Flee once the player is
 * close, and Exit resets the spine blend timer and the spear node pose.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ArcherAttack : AttackBase {
	public bool m_IsAttacking;								//bool type
	public ArcherAttackPreparation m_AAP;					//ArcherAttackPreparation type
	public string m_AttackAnimation;						//string type
	public GameObject m_Spear;								//GameObject type
	private Transform m_SpearTransform;						//Transform type
	private FixedTimeArrow m_ThrownSpear;					//FixedTimeArrow type
	private Transform m_SpearTrail;							//Transform type
	public Transform m_SpearSpawnPoint;						//Transform type
	public Transform m_SpearNode;							//Transform type
	private Quaternion m_SpearNodeDefaultLocalRotation;		//Quaternion type
	private Vector3 m_SpearNodeDefaultLocalPosition;		//Vector3 type
	private Vector3 m_PlayerPosition;						//Vector3 type
	private Vector3 m_VectorFromMeToPlayer;					//Vector3 type
	private float m_AttackAngle;							//float type
	private Vector3 m_CrossVectorForBodyRotation;			//Vector3 type
	private float m_BodyRotationFactor = 2f;				//float type
	private float m_BodyRotationElapsedTime;				//float type
    public SoundFx m_ThrowArrowSound;

	public override void Start(){
		base.Start();
		// Cache the spear node's starting pose so Exit can restore it.
		m_SpearNodeDefaultLocalRotation = m_SpearNode.localRotation;
		m_SpearNodeDefaultLocalPosition = m_SpearNode.localPosition;
	}
	void OnDisable(){
		// A coroutine stopped by deactivation never reaches its end, so clear its state here.
		m_IsAttacking = false;
		m_Spear.SetActive(true);
	}
	void LateUpdate(){
		if(m_IsActive)AdjustBodyRotation();
	}
	public override void Execute () {
		if(!m_IsAttacking) {
			// Rewinding to zero makes every throw play the animation from its start.
			m_EnemyBase.m_Animation[m_AttackAnimation].normalizedTime = 0;
			m_EnemyBase.m_Animation.CrossFade(m_AttackAnimation);
			StartCoroutine("Throw");
		}
	}
	IEnumerator Throw () {
		m_IsAttacking = true;
		yield return new WaitForSeconds(1.4f);
		// Conditions are checked again after the wind-up, since the player or state may have
		// changed meanwhile.
		if(m_IsActive && (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude > m_EnemyBase.m_FleeStartDistance) {
			if(m_EnemyBase.m_IsEnemyAlive) {
				m_AAP.CheckRoadSpole();
				m_AAP.CheckPlayerVisibility();
				if(m_AAP.m_IsRoadSlopeConvenient && m_AAP.m_IsPlayerVisible) {
					m_SpearTransform = null;
					m_SpearTransform = ObjectPool.GetIdleSpear();
					m_Spear.SetActive(false);
					// Parenting, zeroing, then unparenting puts the spear at the spawn point's
					// world position while leaving it free of the archer's movement.
					m_SpearTransform.parent = m_SpearSpawnPoint;
					m_SpearTransform.localPosition = Vector3.zero;
					m_SpearTransform.parent = null;
					m_ThrownSpear = m_SpearTransform.GetComponent<FixedTimeArrow>();
					m_ThrownSpear.m_IsHorseArcher = false;
					m_SpearTrail = ObjectPool.GetIdleArrowTrail();
					m_SpearTrail.parent = m_SpearTransform;
					m_SpearTrail.localPosition = Vector3.zero;
					m_SpearTrail.localRotation = Quaternion.identity;
					m_ThrownSpear.m_TrailTransform = m_SpearTrail;
					m_ThrownSpear.Initialize();

					if (m_ThrowArrowSound != null)
					{
						m_ThrowArrowSound.Play();
					}
				}
			}
			// The held spear stays hidden 0.8 seconds after a throw before it reappears.
			yield return new WaitForSeconds(0.8f);
			m_Spear.SetActive(true);
		}
		m_IsAttacking = false;
	}
	public void AdjustBodyRotation() {
		m_PlayerPosition = m_EnemyBase.m_PlayerTransform.position;
		m_PlayerPosition.y = MY_TRANSFORM.position.y;
		m_VectorFromMeToPlayer = m_PlayerPosition - MY_TRANSFORM.position;
		// Angle is unsigned; the cross product sign flips it, so a player 30 degrees to the left
		// gives -30 and a spine turn of -60.
		m_AttackAngle = Vector3.Angle(MY_TRANSFORM.forward , m_VectorFromMeToPlayer);
		m_CrossVectorForBodyRotation = Vector3.Cross(m_VectorFromMeToPlayer, MY_TRANSFORM.forward);
		if(m_CrossVectorForBodyRotation.y > 0)m_AttackAngle = -m_AttackAngle;
		// The target is found by rotating from the default pose, then the spine is reset and
		// blended toward it.
		m_EnemyBase.m_Spine.localRotation = m_EnemyBase.m_SpineDefaultLocalRotation;
		m_EnemyBase.m_Spine.Rotate(Vector3.left , m_AttackAngle * m_BodyRotationFactor);
		m_EnemyBase.m_SpineTargetLocalRotation = m_EnemyBase.m_Spine.localRotation;
		m_EnemyBase.m_Spine.localRotation = m_EnemyBase.m_SpineDefaultLocalRotation;
		m_BodyRotationElapsedTime += Time.deltaTime;
		// Lerp clamps its factor at 1, so the twist fully reaches the target after one second in
		// this state.
		m_EnemyBase.m_Spine.localRotation = Quaternion.Lerp(m_EnemyBase.m_SpineDefaultLocalRotation, m_EnemyBase.m_SpineTargetLocalRotation, m_BodyRotationElapsedTime);
	}
	public override GlobalVariables.AIStates CheckNextStateConditions() {
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;
		// The squared distance is compared with m_FleeStartDistance; None keeps the current state.
		if(m_DistanceFromRunner <= m_EnemyBase.m_FleeStartDistance) {
			return GlobalVariables.AIStates.Flee;
		}
		return GlobalVariables.AIStates.None;
	}
	public override void Exit () {
		// Resetting the timer makes the next attack blend in from the default pose again.
		m_BodyRotationElapsedTime = 0f;
		m_SpearNode.localRotation = m_SpearNodeDefaultLocalRotation;
		m_SpearNode.localPosition = m_SpearNodeDefaultLocalPosition;
	}
}
