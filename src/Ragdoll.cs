/*
 * Runs the physics ragdoll left behind by a dead enemy. Awake collects every Transform and
 * Rigidbody under m_RootNode, and Start records the local pose of the first four joint transforms.
 * Update counts down a five-second lifetime, then detaches the enemy's stuck arrows and destroys
 * the ragdoll. EnemyBaseScript must be assigned before that lifetime ends, because Update reads
 * its arrows then and the setter caches the breakable type. Both SetInintialVelocity overloads
 * give every collected rigidbody one shared velocity based on the player's forward direction.
 */
using UnityEngine;

public class Ragdoll : MonoBehaviour
{
    public CharacterJoint[] m_Joints;
    public Transform[] m_JointTransforms;
    public Quaternion[] m_JointTransformsDefaultLocalRotations;
    public Vector3[] m_JointTransformsDefaultLocalPositions;
    public Transform[] m_BloodEmitterNodes;
    public Transform m_ForcePoint;

    public Transform m_RootNode;
    public Transform[] m_RagdollNodes;

    private SkinnedMeshRenderer smRenderer;
    private Rigidbody[] m_AllRB;

    public bool m_IsMovingForward;

    private float m_ElapsedTime;
    private float m_LifeTime = 5.0f;

    private Vector3 m_InitialVelocityDirection;

    private EnemyBase m_EnemyBase;
    private int m_BreakableType;

    public SoundFx m_DeathSound;
    public SoundFx m_BeheadSound;

    #region PROPERTIES

	public EnemyBase EnemyBaseScript {
		get {
			return m_EnemyBase;
		}

		set {
			m_EnemyBase = value;
			// The enum is narrowed to byte, then stored as an int; Update uses it as an index into
			// m_JointTransforms, or skips that destroy when it equals 4.
			m_BreakableType = (byte)m_EnemyBase.m_BreakableType;
		}
	}

	#endregion


    // Use this for initialization
    void Awake()
    {
        // Filled in Awake, which runs as soon as the object is created, so SetInintialVelocity has
        // rigidbodies to set even if it is called before Start.
        m_RagdollNodes = m_RootNode.GetComponentsInChildren<Transform>();
        m_AllRB = m_RootNode.GetComponentsInChildren<Rigidbody>();
    }

    // Use this for initialization
    void Start()
    {
        smRenderer = base.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        smRenderer.updateWhenOffscreen = true;

        // Only the first four entries of m_JointTransforms are recorded, so that array must hold
        // at least four transforms or this loop throws IndexOutOfRangeException.
        m_JointTransformsDefaultLocalRotations = new Quaternion[4];
        for (int i = 0; i < m_JointTransformsDefaultLocalRotations.Length; i++)
        {
            m_JointTransformsDefaultLocalRotations[i] = m_JointTransforms[i].localRotation;
        }

        m_JointTransformsDefaultLocalPositions = new Vector3[4];
        for (int i = 0; i < m_JointTransformsDefaultLocalPositions.Length; i++)
        {
            m_JointTransformsDefaultLocalPositions[i] = m_JointTransforms[i].localPosition;
        }
    }

    // Update is called once per frame
    void Update()
    {
        m_ElapsedTime += Time.deltaTime;
        if (m_ElapsedTime >= m_LifeTime)
        {
            // Stuck arrows are unparented first so that the destroys below do not remove them
            // along with their parent objects.
            foreach (Arrow arrow in m_EnemyBase.m_BoggedArrows)
            {
                arrow.transform.parent = null;
            }

            if (m_BreakableType != 4)
                Destroy(this.m_JointTransforms[m_BreakableType].gameObject);
            Destroy(base.gameObject);
        }
    }

    public void SetInintialVelocity(float velocity)
    {
        m_InitialVelocityDirection = GlobalVariables.m_PlayerTransform.forward;

        foreach (Rigidbody rb in m_AllRB)
        {
            rb.velocity = m_InitialVelocityDirection * velocity;
        }
    }

    /// <summary>
    /// The sum is not normalized: with forward (0,0,1), direction (1,0,0) and m_IsMovingForward
    /// true, the result is (1,0,1), so the speed is about 1.41 times velocity.
    /// </summary>
    public void SetInintialVelocity(float velocity, Vector3 direction)
    {
        m_InitialVelocityDirection = GlobalVariables.m_PlayerTransform.forward;

        if (m_IsMovingForward)
        {
            m_InitialVelocityDirection += direction;
        }
        else
        {
            m_InitialVelocityDirection -= direction;
        }

        foreach (Rigidbody rb in m_AllRB)
        {
            rb.velocity = m_InitialVelocityDirection * velocity;
        }
    }
}
