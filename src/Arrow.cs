/*
 * Flies a pooled arrow toward an enemy, a symbol, a ground point or, when none is given, a point
 * ahead along the screen ray. Initialize runs SetAimParameter, which turns the squared distance to
 * the target into a flight time and aim angle, and then into a speed that covers the distance in
 * that time. Each frame Update turns the arrow partway toward m_TargetPosition and moves it
 * forward, while CheckHitToPlayer linecasts along the path just flown. A hit pins the arrow to the
 * enemy's nearest blood emitter node, breaks a symbol, or for explosive arrows spawns a pooled
 * explosion. Reset detaches the arrow and its trail and hands it to ObjectPool.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    Transform MY_TRANSFORM;
    public GlobalVariables.MiscItemTypes m_ArrowType;
    public GameObject m_ExplosionPrefab;
    Transform m_ExplosionTransform;

    public EnemyBase m_TargetEnemyBase;
    public Transform m_TargetEnemyTransform;
    public Transform m_TargetSymbolTransform;
    public Vector3 m_TargetPoint;

    bool m_MissTheTarget;
    public Vector3 m_RayDirection;
    RaycastHit m_Hit;

    public int m_EnemyLayer;
    public int m_EnemyHorseLayer;
    public int m_CurrentHitLayer;
    bool m_IsHitEnemy;

    public float m_ElapsedTime;

    PlayerController m_PlayerController;
    public Transform m_PlayerTransform;
    Quaternion m_ActualRotation;
    Quaternion m_TargetRotation;

    Vector3 m_TargetPosition;

    public float m_DistanceSqrFromTarget;
    public float m_ShootingDistanceMax;
    public float m_ShootingDistanceMin;
    float m_DistanceRatio;

    public float m_FlightTime;
    public float m_FlightTimeMax;
    public float m_FlightTimeMin;

    float m_AimAngle;
    public float m_AimAngleMax;
    public float m_AimAngleMin;

    float m_Speed;
    float m_RotationSpeed;
    public float m_RotationSpeedFactor;

    Vector3 m_PreviousPosition;

    public LayerMask m_EnemyLayerMask;
    public LayerMask m_TileLayerMask;

    public Transform m_TrailTransform;

    public Transform m_EdgeTransform;

    Transform[] m_TargetEnemyBloodEmitterNodes;

    public int m_CurrentBloodEmitterIndex;

    TriggerDetectionBase m_TriggerDetectionBase;
    Symbol _Symbol;


    /// <summary>
    /// The caller must set the target fields (enemy, symbol, m_TargetPoint, m_RayDirection) first,
    /// because SetAimParameter reads them. With isStraight true the arrow keeps the pose it already
    /// has. Otherwise it faces the target and is then pitched by m_AimAngle around its right axis,
    /// so the partial turning in Update bends its path into an arc.
    /// </summary>
    public void Initialize(bool isStraight)
    {
        m_ElapsedTime = 0;
        m_MissTheTarget = false;
        m_IsHitEnemy = false;
        // Lugatta her seferinde transformu cagirdigimiz icin performans dusuyor.
        MY_TRANSFORM = transform;

        m_PlayerController = GlobalVariables.m_PlayerController;
        m_PlayerTransform = GlobalVariables.m_PlayerTransform;

        SetAimParameter();

        // Seeds the start of the first linecast in CheckHitToPlayer.
        m_PreviousPosition = MY_TRANSFORM.position;

        if (!isStraight)
        {
            MY_TRANSFORM.LookAt(m_TargetPosition);
            MY_TRANSFORM.Rotate(MY_TRANSFORM.right, m_AimAngle, Space.World);
        }

    }

    void Awake()
    {
        // Keeps the pooled arrow alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
        // On restart or return to the main menu the arrow goes back to the pool.
        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
        {
            SelfPooling();
        }

        // No flight in these states; elapsed time is not advanced either.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.None || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation)
        {
            return;
        }

        m_ElapsedTime += Time.deltaTime;

        // The flight time ran out without the arrow sticking in an enemy. An explosive arrow that
        // had a target explodes; an explosive arrow on a miss, or any ordinary arrow, is reset and
        // recycled.
        if (m_ElapsedTime >= m_FlightTime && !m_IsHitEnemy)
        {
            if (m_ArrowType == GlobalVariables.MiscItemTypes.ExposiveArrow)
            {
                if (!m_MissTheTarget)
                {
                    Explode();
                }
                else
                {
                    Reset();
                    ObjectPool.AddIdleArrow(this);
                }
            }
            else
            {
                Reset();
                ObjectPool.AddIdleArrow(this);
            }
        }
        else if (!m_IsHitEnemy)
        {
            // Uses LookAt only to read the rotation that faces the target, then restores the real
            // rotation and moves only part of the way toward it. The factor is deltaTime × global
            // speed factor × m_RotationSpeed; once that reaches 1 in a frame, the arrow faces the
            // target fully.
            m_ActualRotation = MY_TRANSFORM.rotation;
            transform.LookAt(m_TargetPosition);

            m_TargetRotation = MY_TRANSFORM.rotation;
            MY_TRANSFORM.rotation = m_ActualRotation;

            MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_RotationSpeed);

            MY_TRANSFORM.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_Speed);

            CheckHitToPlayer();
        }
    }

    void SelfPooling()
    {
        ObjectPool.AddIdleArrow(this);
    }

    /// <summary>
    /// Chooses the aim point in this order: enemy transform, then symbol transform, then a non-zero
    /// m_TargetPoint. With none of these the shot is a miss, and a m_TargetPoint equal to
    /// Vector3.zero counts as none.
    /// </summary>
    void SetAimParameter()
    {
        if (m_TargetEnemyTransform != null)
        {
            m_TargetPoint = m_TargetEnemyTransform.position;
        }
        else if (m_TargetSymbolTransform != null)
        {
            m_TargetPoint = m_TargetSymbolTransform.position;
        }
        else if (m_TargetPoint != Vector3.zero)
        {
            m_TargetPosition = m_TargetPoint;
        }
        else
        {
            m_MissTheTarget = true;
        }

        if (!m_MissTheTarget)
        {
            // This value is squared, so m_ShootingDistanceMax and m_ShootingDistanceMin must be in
            // squared units too. On a miss, using the max gives a ratio of 0.
            m_DistanceSqrFromTarget = Vector3.SqrMagnitude(MY_TRANSFORM.position - m_TargetPoint);
        }
        else
        {
            m_DistanceSqrFromTarget = m_ShootingDistanceMax;
        }

        // The ratio runs from max to min and is clamped: 0 at or beyond the max, 1 at or inside
        // the min. For example, max 400, min 100 and a squared distance of 250 give 0.5, so flight
        // time and aim angle fall halfway between their max and min values.
        m_DistanceRatio = Mathf.InverseLerp(m_ShootingDistanceMax, m_ShootingDistanceMin, m_DistanceSqrFromTarget);


        m_FlightTime = Mathf.Lerp(m_FlightTimeMax, m_FlightTimeMin, m_DistanceRatio);
        m_AimAngle = Mathf.Lerp(m_AimAngleMax, m_AimAngleMin, m_DistanceRatio);

        if (m_TargetSymbolTransform != null)
        {
            // Symbol targets get half the angle, a flatter arc.
            m_AimAngle *= 0.5f;
        }

        if (m_TargetEnemyTransform != null)
        {
            // Needs FreezeBase and MoveBase on the enemy. An unfrozen enemy playing its run
            // animation is led by the distance it covers during the flight. For example, flight
            // time 1, move speed 4 and factor 1 aim 4 units ahead of it.
            if (!m_TargetEnemyTransform.GetComponent<FreezeBase>().m_IsActive && m_TargetEnemyBase.m_Animation.IsPlaying(m_TargetEnemyTransform.GetComponent<MoveBase>().m_RunAnimation))
            {
                m_TargetPosition = m_TargetEnemyTransform.position + m_TargetEnemyTransform.forward * m_FlightTime * m_TargetEnemyBase.m_MoveSpeed*GlobalVariables.m_GlobalSpeedFactor;

            }
            else
            {
                m_TargetPosition = m_TargetEnemyTransform.position;
            }
        }
        else if (m_TargetSymbolTransform != null)
        {
            m_TargetPosition = m_TargetSymbolTransform.position;
        }
        else if (m_MissTheTarget)
        {
            // Miss case: adds the player's forward vector plus the ray direction scaled by flight
            // time, player speed and 50, then flattens the height to the player's.
            m_TargetPosition = (MY_TRANSFORM.position + (m_PlayerTransform.forward + m_RayDirection * m_FlightTime * m_PlayerController.m_PlayerSpeed * 50));
            m_TargetPosition.y = m_PlayerTransform.position.y;
        }

        // Speed covers the distance in m_FlightTime once Update multiplies it by the global speed
        // factor. For example, 20 units, 2 s and factor 1 give 10 per second. Turning speed scales
        // with it.
        m_Speed = Vector3.Distance(MY_TRANSFORM.position, m_TargetPosition) / (m_FlightTime * GlobalVariables.m_GlobalSpeedFactor);
        m_RotationSpeed = m_Speed * m_RotationSpeedFactor;
    }

    void CheckHitToPlayer()
    {
        // Linecasts from last frame's position to 3.5 units past the current one, covering the
        // whole path moved this frame plus a lead ahead of the arrow.
        if (Physics.Linecast(m_PreviousPosition, MY_TRANSFORM.position + MY_TRANSFORM.forward * 3.5f, out m_Hit, m_EnemyLayerMask))
        {
            if (m_ArrowType == GlobalVariables.MiscItemTypes.ExposiveArrow)
            {
                Explode();
            }
            else
            {
                m_TriggerDetectionBase = m_Hit.collider.GetComponent<TriggerDetectionBase>();
                _Symbol = m_Hit.collider.GetComponent<Symbol>();

                
                // Order matters here. The nearest node must be found before AttachToNode reads
                // m_BloodEmitterNode. Setting m_IsHitEnemy stops both movement and the timeout in
                // Update.
                if (m_TriggerDetectionBase != null)
                {
                    m_TargetEnemyBase = null;
                    m_TargetEnemyBase = m_TriggerDetectionBase.m_EnemyBase;

                    m_CurrentHitLayer = m_Hit.collider.transform.gameObject.layer;
                    FindNearestBloodEmitterNode();
                    AttachToNode();
                    m_TriggerDetectionBase.Death();

                    m_IsHitEnemy = true;
                }
                else if (_Symbol != null)
                {
                    _Symbol.BreakSymbolAndTakeSpell();
                    // A broken symbol ends the flight at once.
                    Reset();
                }
                

            }
        }

        // Starting the next segment one unit behind the arrow makes consecutive linecasts overlap.
        m_PreviousPosition = MY_TRANSFORM.position - MY_TRANSFORM.forward;
    }

    /// <summary>
    /// Places a pooled explosion at the last linecast hit point if it has a collider, otherwise at
    /// the arrow. A symbol hit is broken and the explosion is marked as a power-up before
    /// Explosion.Initialize runs.
    /// </summary>
    void Explode()
    {
        m_ExplosionTransform = ObjectPool.GetIdleExplosion();

        if (m_Hit.collider != null)
        {
            m_ExplosionTransform.position = m_Hit.point;

            _Symbol = m_Hit.collider.GetComponent<Symbol>();

            if (_Symbol != null)
            {
                _Symbol.BreakSymbolAndTakeSpell();
                m_ExplosionTransform.GetComponent<Explosion>().m_IsPowerup = true;
            }
        }
        else
        {
            m_ExplosionTransform.position = MY_TRANSFORM.position;
        }

        m_ExplosionTransform.GetComponent<Explosion>().Initialize();
        Reset();

    }

    void AttachToNode()
    {
        // Unparenting the trail stops it following the arrow into the enemy.
        if (m_TrailTransform != null && m_TrailTransform.parent != null)
        {
            m_TrailTransform.parent = null;
            m_TrailTransform = null;
        }

        // Offsetting by pivot minus edge puts the arrow's edge exactly on the node, then parents
        // it so it moves with the enemy.
        MY_TRANSFORM.position = m_TriggerDetectionBase.m_BloodEmitterNode.position + (MY_TRANSFORM.position - m_EdgeTransform.position);
        MY_TRANSFORM.parent = m_TriggerDetectionBase.m_BloodEmitterNode;

        m_TargetEnemyBase.m_BoggedArrows.Add(this);
    }

    /// <summary>
    /// Selects the rider or horse node list by the hit collider's layer. It then scans for the node
    /// nearest the arrow's edge by squared distance: node 0 seeds the minimum, and ties keep the
    /// earlier node. The result is written to the TriggerDetectionBase and
    /// m_CurrentBloodEmitterIndex.
    /// </summary>
    void FindNearestBloodEmitterNode()
    {
        if (m_CurrentHitLayer == m_EnemyLayer)
        {
            m_TargetEnemyBloodEmitterNodes = m_TargetEnemyBase.m_BloodEmitterNodes;
        }
        else if(m_CurrentHitLayer == m_EnemyHorseLayer)
        {
            m_TargetEnemyBloodEmitterNodes = m_TargetEnemyBase.m_HorseBloodEmitterNodes;
        }

        for (int i = 0; i < m_TargetEnemyBloodEmitterNodes.Length; i++)
        {
            if (i == 0)
            {
                m_TriggerDetectionBase.m_BloodEmitterNode = m_TargetEnemyBloodEmitterNodes[i];
                m_CurrentBloodEmitterIndex = i;
            }
            else if ((m_EdgeTransform.position - m_TargetEnemyBloodEmitterNodes[i].position).sqrMagnitude < (m_EdgeTransform.position - m_TriggerDetectionBase.m_BloodEmitterNode.position).sqrMagnitude)
            {
                m_TriggerDetectionBase.m_BloodEmitterNode = m_TargetEnemyBloodEmitterNodes[i];
                m_CurrentBloodEmitterIndex = i;

            }
        }
    }

    /// <summary>
    /// Detaches the trail and the arrow from any enemy node, clears target references, sets layer
    /// and index to -1, then returns the arrow to the pool.
    /// </summary>
    public void Reset()
    {
        if (m_TrailTransform != null && m_TrailTransform.parent != null)
        {
            m_TrailTransform.parent = null;
            m_TrailTransform = null;
        }

        // Reset can run before Initialize has cached the transform.
        if (MY_TRANSFORM == null)
        {
            MY_TRANSFORM = transform;
        }

        MY_TRANSFORM.parent = null;

        m_TriggerDetectionBase = null;

        _Symbol = null;

        m_TargetSymbolTransform = null;
        m_TargetEnemyBase = null;
        m_TargetEnemyBloodEmitterNodes = null;
        m_CurrentHitLayer = -1;
        m_CurrentBloodEmitterIndex = -1;
        ObjectPool.AddIdleArrow(this);
    }

}
