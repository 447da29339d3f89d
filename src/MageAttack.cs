using UnityEngine;
using System.Collections;

public class MageAttack : AttackBase 
{
	private bool 				m_IsAttacking;
	public 	string 				m_AttackAnimation;
	private float 				m_BodyRotationFactor			= 2f;
	private Transform 			m_FireBallTransform;
	private FireBall 			m_FireBall;
	private Vector3 			m_PlayerPosition;
	private Vector3 			m_VectorFromMeToPlayer;
	private float 				m_AttackAngle;
	private Vector3 			m_CrossVectorForBodyRotation;
	private float 				m_BodyRotationElapsedTime;

	private Transform FireBallTransform
	{
		set 		  { m_FireBallTransform = value;
						if (m_FireBallTransform != null)
						{
							m_FireBall 		  	  = m_FireBallTransform.GetComponent<FireBall>();
						}
						else
						{
							m_FireBall			  = null;
						}
					  }
		get			  { return m_FireBallTransform;  }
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
		m_IsAttacking = false;
	}

	public override void Execute()
	{
		// Check for if the mage is not attacking.
		if (!m_IsAttacking)
		{
			m_EnemyBase.m_Animation[m_AttackAnimation].normalizedTime = 0f;
			m_EnemyBase.m_Animation.CrossFade(m_AttackAnimation);
			// Started by its string name, so that Exit can stop it with StopCoroutine("Throw").
			StartCoroutine("Throw");
		}
	}

	private IEnumerator Throw()
	{
		m_IsAttacking = true;
		// 0.6 s of wind-up before release. The distance is checked again after this delay, because
		// the runner may have moved.
		yield return new WaitForSeconds(0.6f);
		
		// The throw happens only when the runner is inside the preparation range and outside the
		// flee range. Both are squared distances.
		if (Vector3.SqrMagnitude(m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position) < m_EnemyBase.m_AttackPreparationDistance)
		{
			if (Vector3.SqrMagnitude(m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position) > m_EnemyBase.m_FleeStartDistance)
			{
				if (m_EnemyBase.m_IsEnemyAlive == true)
				{
					// Set the active fireball.
					FireBallTransform = ObjectPool.GetIdleFireBall();
					
					// Check for if the idle fireball group has any idle fireball.
					if (m_FireBallTransform != null)
					{
						// Set the parent of the fireball and set its localpositon.
						m_FireBallTransform.parent 				= MY_TRANSFORM;
						// The fireball is snapped to the mage's origin and then unparented, so it
						// flies in world space.
						m_FireBallTransform.localPosition 		= Vector3.zero;

						// Set the parent of the fireball to null, because when we parented one object to another object,
						// the second one will be effect by other ones transform.
						m_FireBallTransform.parent 				= null;

						m_FireBall.m_MageTargetWPName			= m_EnemyBase.m_NextWP.name;

						// Prepare for activating. 
						m_FireBall.PrepareForActivating();
					}
				}
				// 0.4 s cooldown. If the runner has come within flee range, or is out of range,
				// m_IsAttacking is reset only in the flee case. Out of range, the flag stays set.
				yield return new WaitForSeconds(0.4f);
			}
			m_IsAttacking = false;
		}
	}

	public void AdjustBodyRotation()
	{
		// Set current tansform if its null.
		if (MY_TRANSFORM == null)
		{
			MY_TRANSFORM							= transform;
		}

		// Calculate required variables to set rotation.
		m_PlayerPosition							= m_EnemyBase.m_PlayerTransform.position;
		m_PlayerPosition.y							= MY_TRANSFORM.position.y;
		m_VectorFromMeToPlayer						= m_PlayerPosition - MY_TRANSFORM.position;
		m_AttackAngle 								= Vector3.Angle(MY_TRANSFORM.forward, m_VectorFromMeToPlayer);
		// The sign of the cross product's y gives which side the runner is on, so the unsigned
		// Angle becomes signed.
		m_CrossVectorForBodyRotation				= Vector3.Cross(m_VectorFromMeToPlayer, MY_TRANSFORM.forward);
		if (m_CrossVectorForBodyRotation.y > 0f)
		{
			m_AttackAngle							= -m_AttackAngle;
		}

		// Rotate the mage spine to the player.
		m_EnemyBase.m_Spine.localRotation			= m_EnemyBase.m_SpineDefaultLocalRotation;
		// The target rotation is computed from the default pose each frame, so the rotation does
		// not build up over frames.
		m_EnemyBase.m_Spine.Rotate(Vector3.left, m_AttackAngle * m_BodyRotationFactor, Space.Self);
		m_EnemyBase.m_SpineTargetLocalRotation		= m_EnemyBase.m_Spine.localRotation;
		m_EnemyBase.m_Spine.localRotation			= m_EnemyBase.m_SpineDefaultLocalRotation;

		// Blend the spine rotation over time.
		m_BodyRotationElapsedTime += Time.deltaTime;
		// The elapsed time is used directly as the Lerp factor, so the spine reaches the full
		// target after 1 s. Exit resets it.
		m_EnemyBase.m_Spine.localRotation			= Quaternion.Lerp(m_EnemyBase.m_SpineDefaultLocalRotation, m_EnemyBase.m_SpineTargetLocalRotation, m_BodyRotationElapsedTime);
	}

	public override GlobalVariables.AIStates CheckNextStateConditions ()
	{
		// If mage is still alive, check the distance from runner. If it is enaugh close to death, run away.
		m_DistanceFromRunner  = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;
		if (m_DistanceFromRunner <= m_EnemyBase.m_FleeStartDistance)
		{
			return GlobalVariables.AIStates.Flee;
		}

		// Do nothing.
		return GlobalVariables.AIStates.None;
	}
	
	public override void Exit()
	{
		StopCoroutine("Throw");
		m_BodyRotationElapsedTime								 = 0f;
		FireBallTransform										 = null;
	}
}
