/*
 * Death state for an enemy, covering the moment of death and what follows. Enter picks the visual
 * death: a frozen enemy is hidden behind frost particles and its stuck arrows go back to the pool,
 * while fire and explosion deaths light fire particles. CreateRagdoll swaps in a physics ragdoll
 * posed like the enemy and gives it speed from the player. It may tear off the head or a body
 * part, and it spawns pooled blood effects at the node index recorded in EnemyBase. Execute starts
 * a pooling timer once the player has passed, and Exit undoes the renderer and particle changes.
 */
using UnityEngine;

public class DeathBase : MonoBehaviour {

	[HideInInspector]
	public bool m_IsActive;
	public Transform MY_TRANSFORM;
	[HideInInspector]
	public EnemyBase m_EnemyBase;
	public float m_PoolingElapsedTime;

	public GameObject m_RagdollPrefab;
	public Transform m_RagdollTransform;
	public Ragdoll m_Ragdoll;
	/// <summary>
	/// Every Transform under the enemy's root node, root included; SetRagdollBoneToEnemyBone pairs
	/// it by index with the ragdoll's m_RagdollNodes, so both hierarchies must list matching bones
	/// in the same order.
	/// </summary>
	private Transform[] m_EnemyNodes;
	public Transform m_EnemyTransform;
	public Renderer[] m_EnemyRenderers;
	public ParticleSystem[] m_FrostDeathPS;
	private Transform m_BloodEmitter;
	private Transform _HeadBloodEmitter;
	private Transform _NeckBloodEmitter;
	private Transform m_BloodDecalSphere1;
	private Transform m_BloodDecalSphere2;

	public ParticleSystem[] m_Fires;

	/// <summary>
	/// Base impulse size for CalculateForce and the limb-breaking methods, which scale it by 1, 2
	/// or 12.
	/// </summary>
	private float m_ForceFactor = 9;
    /// <summary>
    /// Bound of the random spin applied to the blood decal spheres in BloodSplash.
    /// </summary>
    private float m_RotateAngle = 50;

    public SoundFx m_EnemyDeathSound;
    public SoundFx m_HorseDeathSound;
    public SoundFx m_BeheadSound;
    public SoundFx m_BurnDeathSound;
    public SoundFx m_FreezeDeathSound;
    public SoundFx m_BloodSound;

	public virtual void Start () {
		MY_TRANSFORM = transform; //prevent .transform call each time
		m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
		// Collected once in Start; later changes to the enemy hierarchy are not picked up.
		m_EnemyNodes = m_EnemyBase.m_RootNode.GetComponentsInChildren<Transform>();
	}

	public virtual void Enter () {
		// The arrow trigger is switched off before any effect plays.
		m_EnemyBase.m_ArrowTrigger.enabled = false;
        // A frozen enemy always gets the frost death, even when its death type is fire or
        // explosion, because this branch is tested first.
        if(m_EnemyBase.m_IsFrozen) {
			FrostDeath();
		}
        else if (m_EnemyBase.m_DeathType == DeathTypes.ByFire || m_EnemyBase.m_DeathType == DeathTypes.ByFireMass || m_EnemyBase.m_DeathType == DeathTypes.Explosion) {
            // Mages skip the fire particles but still get the burn sound below.
            if(m_EnemyBase.m_EnemySubType != EnemySubType.Mage) {
                foreach(ParticleSystem particle in m_Fires) {
                    particle.Play();
                }
            }
            if(m_BurnDeathSound != null) {
                m_BurnDeathSound.PlayWithoutAnyRestriction();
            }
        }
	}

	/// <summary>
	/// Hides the enemy and shows frost particles in its place; Exit turns the renderers back on and
	/// stops the particles.
	/// </summary>
	private void FrostDeath() {
        if(m_FreezeDeathSound != null) {
            m_FreezeDeathSound.PlayWithoutAnyRestriction();
        }
		//disable rendering
		foreach(Renderer renderer in m_EnemyRenderers) {
			renderer.enabled = false;
		}
		//enable freeze particles
		foreach(ParticleSystem particle in m_FrostDeathPS) {
			particle.Play();
		}
		// empty bogged arrows
		foreach(Arrow arrow in m_EnemyBase.m_BoggedArrows) {
			arrow.Reset();
			ObjectPool.AddIdleArrow(arrow);
		}
	}

	public virtual void Execute () {
		// Once the player has passed, the enemy is flagged for pooling and the pooling time grows
		// by the frame time on each call.
		if(m_EnemyBase.CheckPlayerPassed()) {
			m_EnemyBase.m_IsStartPooling = true;
			m_PoolingElapsedTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Works in a fixed order: spawn the ragdoll at the enemy's position and rotation, give it an
	/// initial velocity, and copy the enemy pose bone by bone. It then chooses between beheading,
	/// breaking off a body part or a plain impulse. Last, it splashes blood at the node index held
	/// in m_EnemyBase.m_CurrentBloodEmitterNode, which TriggerDetectionBase's nearest-node search
	/// writes on a melee kill.
	/// </summary>
	public virtual void CreateRagdoll() {
		m_RagdollTransform = ((GameObject)Instantiate(m_RagdollPrefab)).transform;
		m_RagdollTransform.transform.position = m_EnemyTransform.position;
		m_RagdollTransform.transform.rotation = m_EnemyTransform.rotation;
		m_Ragdoll = m_RagdollTransform.GetComponent<Ragdoll>();
		m_Ragdoll.EnemyBaseScript = m_EnemyBase;

        // Speed scales with player speed and the global speed factor. With player speed 10 and
        // factor 1, a Horseman gets 5 and other mounted units 1.5. Foot units get 3 along their
        // forward direction tilted up by 0.25.
        if(m_EnemyBase.m_EnemyType == EnemyType.MountedUnit) {
            if(m_EnemyBase.m_EnemySubType == EnemySubType.Horseman) {
                m_Ragdoll.SetInintialVelocity(GlobalVariables.m_PlayerController.m_PlayerSpeed * 0.5f * GlobalVariables.m_GlobalSpeedFactor);
            }
            else {
                m_Ragdoll.SetInintialVelocity(GlobalVariables.m_PlayerController.m_PlayerSpeed * 0.15f * GlobalVariables.m_GlobalSpeedFactor);
            }
        }
        else {
            m_Ragdoll.SetInintialVelocity(GlobalVariables.m_PlayerController.m_PlayerSpeed * 0.3f * GlobalVariables.m_GlobalSpeedFactor, m_EnemyBase.MY_TRANSFORM.forward + Vector3.up * 0.25f);
        }

		// The pose is copied before any joint is broken: once a limb is unparented its
		// localPosition is in world space, so a later copy would misplace it.
		SetRagdollBoneToEnemyBone();
		//if enemy is breakable
		if(m_EnemyBase.m_BreakableType != BreakableTypes.None) {
			//break of head
			if(m_EnemyBase.m_BreakableType == BreakableTypes.Head) {
				//character is behead
				if(m_EnemyTransform.GetComponentInChildren<RagdollHeadControl>().m_IsBehead) {
					BreakeOffHead();
					GameStatistics.Behead++;
					// Head blood is placed on joint 0 and neck blood on blood emitter node 0. That
					// node is also assigned as the neck emitter's m_VirtualParent.
					_HeadBloodEmitter = ObjectPool.GetIdleHeadBloodEmitter();
					_HeadBloodEmitter.GetComponent<HeadBloodEmitter>().SetPositionAndRotation(m_Ragdoll.m_JointTransforms[0]);
					_HeadBloodEmitter.GetComponent<HeadBloodEmitter>().m_ParticleSystem.Play();

					_NeckBloodEmitter = ObjectPool.GetIdleBloodEmitter();
					_NeckBloodEmitter.position = m_Ragdoll.m_BloodEmitterNodes[0].position;
					_NeckBloodEmitter.rotation = GlobalVariables.m_PlayerTransform.rotation;
					_NeckBloodEmitter.GetComponent<BloodEmitter>().m_VirtualParent = m_Ragdoll.m_BloodEmitterNodes[0];
					_NeckBloodEmitter.GetComponent<BloodEmitter>().StartParticles();
                    if(m_Ragdoll.m_BeheadSound != null) {
                        m_Ragdoll.m_BeheadSound.Play();
                    }
                }
                else {
                    if(m_Ragdoll.m_DeathSound != null) {
                        m_Ragdoll.m_DeathSound.PlayWithoutAnyRestriction();
                    }
                }
			}
			else {
                if(m_Ragdoll.m_DeathSound != null) {
                    m_Ragdoll.m_DeathSound.PlayWithoutAnyRestriction();
                }
            }
		}
		else {
			// if body part is breakable
			if(m_EnemyBase.m_BodyPartType != BreakableTypes.None) {
				if(m_EnemyBase.m_BreakableType != BreakableTypes.Head && m_EnemyBase.m_BodyPartType != BreakableTypes.None) {
					BreakeOffBodyPart();
				}
			}
			else {
                if(m_Ragdoll.m_DeathSound != null) {
                    m_Ragdoll.m_DeathSound.PlayWithoutAnyRestriction();
                }
                //add forche to the ragdoll ForcePoint
                m_Ragdoll.m_ForcePoint.rigidbody.AddForce(CalculateForce() , ForceMode.Impulse);
			}
		}
		// Runs for every ragdoll; the index was chosen from the enemy's node array, so the
		// ragdoll's m_BloodEmitterNodes must be at least as long.
		BloodSplash(m_Ragdoll.m_BloodEmitterNodes[m_EnemyBase.m_CurrentBloodEmitterNode]);
	}

	/// <summary>
	/// Uses the enum value of m_BreakableType as an index into m_Joints and m_JointTransforms, so
	/// the enum order must match the ragdoll's joint arrays. A zero breakForce lets the joint snap,
	/// and unparenting frees the part. With m_ForceFactor 9, the impulse along the player's forward
	/// is 18 for a warrior spine and 108 for other spines. For other parts it is 9 for a warrior
	/// and 18 otherwise.
	/// </summary>
	private void BreakeOffHead() {
		//break of head
		m_Ragdoll.m_Joints[(int)m_EnemyBase.m_BreakableType].breakForce = 0;
		m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BreakableType].parent = null;

		if(m_EnemyBase.m_BreakableType == BreakableTypes.Spine) {
			if(m_EnemyBase.m_EnemyType == EnemyType.Warrior) {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BreakableType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * (m_ForceFactor * 2), ForceMode.Impulse);
			}
			else {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BreakableType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * (m_ForceFactor * 12), ForceMode.Impulse);
			}
		}
		else {
			if(m_EnemyBase.m_EnemyType == EnemyType.Warrior) {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BreakableType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * m_ForceFactor, ForceMode.Impulse);
			}
			else {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BreakableType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * m_ForceFactor * 2, ForceMode.Impulse);
			}
		}
	}

	/// <summary>
	/// Same procedure and impulse sizes as BreakeOffHead, but indexed by m_BodyPartType.
	/// </summary>
	private void BreakeOffBodyPart() {
		//break off body part
		m_Ragdoll.m_Joints[(int)m_EnemyBase.m_BodyPartType].breakForce = 0;
		m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BodyPartType].parent = null;

		if(m_EnemyBase.m_BodyPartType == BreakableTypes.Spine) {
			if(m_EnemyBase.m_EnemyType == EnemyType.Warrior) {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BodyPartType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * (m_ForceFactor * 2), ForceMode.Impulse);
			}
			else {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BodyPartType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * (m_ForceFactor * 12), ForceMode.Impulse);
			}
		} else {
			if(m_EnemyBase.m_EnemyType == EnemyType.Warrior) {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BodyPartType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * m_ForceFactor, ForceMode.Impulse);
			}
			else {
				m_Ragdoll.m_JointTransforms[(int)m_EnemyBase.m_BodyPartType].rigidbody.AddForce(GlobalVariables.m_PlayerTransform.forward * m_ForceFactor * 2, ForceMode.Impulse);
			}
		}
	}

	/// <summary>
	/// The loop runs to m_EnemyNodes.Length, so the ragdoll must have at least that many nodes.
	/// </summary>
	private void SetRagdollBoneToEnemyBone() {
		// ragdoll bottom pos and rot is equal to enemies bottom
		for(int i = 0; i < m_EnemyNodes.Length; i++) {
			m_Ragdoll.m_RagdollNodes[i].localPosition = m_EnemyNodes[i].localPosition;
			m_Ragdoll.m_RagdollNodes[i].localRotation = m_EnemyNodes[i].localRotation;
		}
		// Only arrows stuck on the enemy layer move to the ragdoll, reparented to the blood
		// emitter node at the arrow's stored index.
		foreach(Arrow arrow in m_EnemyBase.m_BoggedArrows) {
			if(arrow.m_CurrentHitLayer == arrow.m_EnemyLayer) {
				arrow.transform.parent = m_Ragdoll.m_BloodEmitterNodes[arrow.m_CurrentBloodEmitterIndex];
			}
		}
	}

	/// <summary>
	/// With unit forward vectors, an enemy facing the player gets 9 * 2 + 1 = 19 units along the
	/// player's forward. An enemy facing the same way as the player gets just the player's forward.
	/// </summary>
	private Vector3 CalculateForce() {
		return m_ForceFactor * (GlobalVariables.m_PlayerTransform.forward - MY_TRANSFORM.forward) + GlobalVariables.m_PlayerTransform.forward;
	}

	/// <summary>
	/// Any pooled object may come back null and is then skipped, so an empty pool only drops that
	/// one effect.
	/// </summary>
	public void BloodSplash(Transform node) {
		// Horse archers and horse warriors draw from the rider emitter pool.
		if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher || m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior) {
			m_BloodEmitter = ObjectPool.GetIdleRiderBloodEmitter();
		} else {
			m_BloodEmitter = ObjectPool.GetIdleBloodEmitter();
		}

		if(m_BloodEmitter != null) {
			m_BloodEmitter.position = node.position;
			m_BloodEmitter.rotation = GlobalVariables.m_PlayerTransform.rotation;
			m_BloodEmitter.GetComponent<BloodEmitter>().m_VirtualParent = node;
			m_BloodEmitter.GetComponent<BloodEmitter>().StartParticles();
		}

        m_BloodDecalSphere1 = ObjectPool.GetIdleBloodDecalSphere1();
        if(m_BloodDecalSphere1 != null) {
            m_BloodDecalSphere1.position = node.position;
            m_BloodDecalSphere1.rotation = GlobalVariables.m_PlayerTransform.rotation;
            // The value passed to Rotate is Random.Range(-50, 50) times Deg2Rad, about -0.87 to
            // 0.87, so each decal gets a different orientation.
            m_BloodDecalSphere1.Rotate(Vector3.up, Mathf.Deg2Rad * Random.Range(-m_RotateAngle, m_RotateAngle));
        }

        m_BloodDecalSphere2 = ObjectPool.GetIdleBloodDecalSphere2();
        if(m_BloodDecalSphere2 != null) {
            m_BloodDecalSphere2.position = node.position;
            m_BloodDecalSphere2.rotation = GlobalVariables.m_PlayerTransform.rotation;
            m_BloodDecalSphere2.Rotate(Vector3.up, Mathf.Deg2Rad * Random.Range(-m_RotateAngle, m_RotateAngle));
        }
	}

	/// <summary>
	/// Always returns None; this class never asks for a state change itself.
	/// </summary>
	public virtual GlobalVariables.AIStates CheckNextStateConditions() {
		return GlobalVariables.AIStates.None;
	}

	/// <summary>
	/// Undoes Enter and FrostDeath: renderers are turned back on, frost and fire particles are
	/// stopped and cleared, and any ragdoll is detached from its parent.
	/// </summary>
	public virtual void Exit() {
		foreach(Renderer renderer in m_EnemyRenderers) {
			renderer.enabled = true;
		}
		//stop frost effect
		foreach(ParticleSystem particle in m_FrostDeathPS) {
			particle.Stop();
			particle.Clear();
		}
		foreach(ParticleSystem particle in m_Fires) {
			particle.Stop();
			particle.Clear();
		}
		if(m_RagdollTransform != null) {
			m_RagdollTransform.parent = null;
		}
	}
}
