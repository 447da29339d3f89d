/*
 * Runs a pooled trap that persists across scene loads. Activate plays the activation animation,
 * shows the rope and spikes, and after 0.9 s plays dust and arms the trap. While armed, Update
 * compares the player's squared distance with m_ReachDistance and applies damage and an impact
 * once per activation. Deactivate winds the animation backwards and disarms the trap. Once
 * m_LifeTime has passed, StartPooling waits m_PoolingTime, restores defaults and hands the trap
 * back to ObjectPool; a Restart or ReturnMainMenu game state pools it straight away.
 */
using UnityEngine;
using System.Collections;

public class Trap : MonoBehaviour
{
    #region PROPERTY

    public Transform WPTransform
    {
        get { return m_WPTransform; }
        // m_WP is refreshed only for a non-null transform; assigning null leaves the previous
        // WayPoint cached.
        set
        {
            m_WPTransform = value;
            if (m_WPTransform != null)
            {
                m_WP = m_WPTransform.GetComponent<WayPoint>();
            }
        }
    }

    #endregion

    public Transform MY_TRANSFORM;

    public float m_AvoidDistance;
    /// <summary>
    /// Compared against a squared distance, so this is in squared units: 4 means a reach of 2
    /// units.
    /// </summary>
    public float m_ReachDistance;
    public int m_DamageAmount;

    public bool m_IsActive;
    public bool m_IsHitThePlayer;

    public Transform m_Rope;

    private Vector3 m_RopeDefaultLocalPosition;
    private Quaternion m_RopeDefaultLocalRotation;
    private Animation m_Animation;
    public string m_ActivateAnimation;

    private float m_ElapsedLifeTime;
    public float m_LifeTime = 5f;
    public float m_PoolingTime = 1f;

    public WayPoint m_WP;
    private Transform m_WPTransform;

    public float m_PositionPercentage;

    private float m_ImpactSpeed = 2f;
    private Vector3 m_ImpactVector;

    public SkinnedMeshRenderer m_RopeRenderer;
    public MeshRenderer m_SpikesRenderer;

    public ParticleSystem m_PsDust;

    private float _DelayTime = 0.9f;

    public SoundFx m_ActivateSound;
    public SoundFx m_DeactiveateSound;

    #region BASE_METHODS

    void Awake()
    {
        MY_TRANSFORM = transform;
        m_Animation = MY_TRANSFORM.GetComponent<Animation>();

        m_RopeDefaultLocalPosition = m_Rope.localPosition;
        m_RopeDefaultLocalRotation = m_Rope.localRotation;

        // Vector3.back plus Vector3.left gives (-1,0,-1), the push passed to ApplyImpact when the
        // player is hit.
        m_ImpactVector = Vector3.back + Vector3.left * 1f;

        // The trap survives scene loads, so Update must return it to the pool itself when the game
        // restarts or goes back to the menu.
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart ||
            GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
        {
            SelfPooling();
        }

        m_ElapsedLifeTime += Time.deltaTime;
        if (m_ElapsedLifeTime >= m_LifeTime)
        {
            if (MY_TRANSFORM.gameObject.activeSelf)
            {
                StartCoroutine("StartPooling");
            }
        }

        // m_IsHitThePlayer limits each activation to one hit; Activate clears it again.
        if (m_IsActive && !m_IsHitThePlayer)
        {
            CheckObjectsInReach();
        }
    }

    #endregion


    #region SELF_METHODS

    void SelfPooling()
    {
        StopAllCoroutines();
        ReturnDefault();
        ObjectPool.AddIdleTrap(this);
    }

    void CheckObjectsInReach()
    {
        // Example: a player 1.5 units away gives 2.25, which is within a m_ReachDistance of 4, so
        // damage, impact and disarming all happen in this frame.
        if (m_IsActive && (GlobalVariables.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_ReachDistance)
        {
            GlobalVariables.m_IsDamageToHorse = true;
            GlobalVariables.m_Runner.ApplyDamage(m_DamageAmount, MY_TRANSFORM);
            GlobalVariables.m_PlayerController.ApplyImpact(m_ImpactVector, m_ImpactSpeed, ImpactType.Trap);
            m_IsActive = false;
            m_IsHitThePlayer = true;
        }
    }

    public void Activate()
    {
        // Rewinds to the start and forces forward playback, because Deactivate may have left the
        // speed at -1.
        m_Animation[m_ActivateAnimation].normalizedTime = 0.0f;
        m_Animation[m_ActivateAnimation].speed = 1.0f;
        m_Animation.Play();

        m_RopeRenderer.enabled = true;
        m_SpikesRenderer.enabled = true;

        m_IsHitThePlayer = false;
        StartCoroutine("WaitForDust");
        m_ActivateSound.Play();
    }

    IEnumerator WaitForDust()
    {
        // The trap is armed only after this delay, so a player within reach during the first 0.9 s
        // is not hurt.
        yield return new WaitForSeconds(_DelayTime);
        m_PsDust.Play();
        m_IsActive = true;
    }

    public void Deactivate()
    {
        // If the clip has finished, it restarts from its end and plays backwards; if it is still
        // running, it just reverses from its current point.
        if (!m_Animation.IsPlaying(m_ActivateAnimation))
        {
            m_Animation[m_ActivateAnimation].normalizedTime = 1.0f;
            m_Animation[m_ActivateAnimation].speed = -1.0f;
            m_Animation.Play();
        }
        else
        {
            m_Animation[m_ActivateAnimation].speed = -1.0f;
        }

        m_ActivateSound.Stop();
        m_DeactiveateSound.Play();
        // Stopping WaitForDust keeps a pending arm step from re-arming the trap after it has been
        // deactivated.
        StopCoroutine("WaitForDust");
        m_IsActive = false;
    }

    public void ReturnDefault()
    {
        // The rope is reparented back to the trap because TrapperAttack moves it onto the
        // trapper's hand.
        m_Rope.parent = MY_TRANSFORM;
        m_Rope.localPosition = m_RopeDefaultLocalPosition;
        m_Rope.localRotation = m_RopeDefaultLocalRotation;

        m_IsActive = false;
        m_ElapsedLifeTime = 0.0f;

        m_Animation.Stop(m_ActivateAnimation);
        // Speed is restored after stopping, so the next Activate does not play a reversed clip.
        m_Animation[m_ActivateAnimation].speed = 1.0f;

        m_RopeRenderer.enabled = false;
        m_SpikesRenderer.enabled = false;
    }

    #endregion

    #region CORUTINE_METHODS

    /// <summary>
    /// Pooling
    /// </summary>
    IEnumerator StartPooling()
    {
        // Performs the same reset as SelfPooling after m_PoolingTime, but without stopping other
        // coroutines.
        yield return new WaitForSeconds(m_PoolingTime);

        ReturnDefault();
        ObjectPool.AddIdleTrap(this);
    }

    #endregion
}
