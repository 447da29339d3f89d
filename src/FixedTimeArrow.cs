/*
 * Flies a pooled arrow at the spot the player will reach after a flight time. Initialize must run
 * first: it caches references, derives the flight time, aim angle, target and speed from the
 * squared distance, then points the arrow at the target and tilts it by the aim angle. Each Update
 * homes toward the target until the arrow nearly lines up with the player, moves it forward, and
 * linecasts for a hit. The arrow returns to the pool on a hit, once it has passed the player, or
 * on restart or return to the main menu.
 */
using UnityEngine;

public class FixedTimeArrow : MonoBehaviour
{
    private Transform MY_TRANSFORM;
    public Transform m_TrailTransform;
    PlayerController m_PlayerController;
    Runner m_Runner;
    public Transform m_PlayerTransform;

    Quaternion m_ActualRotation, m_TargetRotation;
    Vector3 m_TargetPosition;

    public float m_DistanceSqrFromPlayer;
    public float m_ShootingDistanceMax, m_ShootingDistanceMin;
    float m_DistanceRatio;

    float m_FlightTime;
    public float m_FlightTimeMax, m_FlightTimeMin;

    float m_AimAngle;
    public float m_AimAngleMax, m_AimAngleMin;

    float m_Speed, m_RotationSpeed;
    public float m_RotationSpeedFactor;

    public Vector3 m_PreviousPosition;
    public LayerMask m_PlayerLayerMask;
    public int m_DamageAmount;

    bool m_IsLookAt;
    Vector3 vec;
    float dot;

    public bool m_IsHorseArcher;

    public SoundFx m_WhistleSound;
    public bool m_IsSoundStarted;
    /// <summary>
    /// These thresholds are squared: the whistle starts within 15 units at normal speed and within
    /// 9 in slow motion.
    /// </summary>
    float _WhistleSoundDistanceSqr = 15f * 15f;
    float _WhistleSoundDistanceSqrAtSlowMotion = 9f * 9f; 

    public void Initialize()
    {
        m_IsLookAt = true;
        m_IsSoundStarted = false;
        MY_TRANSFORM = this.transform;
        m_PlayerController = GlobalVariables.m_PlayerController;
        m_Runner= GlobalVariables.m_Runner;
        m_PlayerTransform = GlobalVariables.m_PlayerTransform;

        SetAimParameter();

        m_PreviousPosition = MY_TRANSFORM.position;

        MY_TRANSFORM.LookAt(m_TargetPosition);
        // The arrow rotates about its own right axis in world space, after LookAt, to add the aim
        // angle's arc.
        MY_TRANSFORM.Rotate(MY_TRANSFORM.right, m_AimAngle, Space.World);
    }

    void Awake()
    {
        // This keeps the arrow across scene loads; cleanup on restart or menu return is done in
        // Update.
        DontDestroyOnLoad(this.gameObject);
    }

    void Update()
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu)
        {
            DestroySelf();
        }

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation)
        {
            return;
        }

        if (m_IsLookAt)
        {
            // The target rotation is computed with LookAt and the old rotation restored, so only
            // the Lerp below turns the arrow.
            m_ActualRotation = MY_TRANSFORM.rotation;
            transform.LookAt(m_TargetPosition);
            m_TargetRotation = MY_TRANSFORM.rotation;

            MY_TRANSFORM.rotation = m_ActualRotation;
        }

        MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_RotationSpeed);
        transform.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_Speed);

        CheckHitToPlayer();

        vec = MY_TRANSFORM.position - m_PlayerTransform.position;
        dot = Vector3.Dot(MY_TRANSFORM.forward, vec);

        // The condition dot² ≥ 0.96·|vec|² means |cos| ≥ about 0.98, or within about 11.5° of the
        // arrow-player line. Homing then stops, and the last target rotation is kept.
        if (dot * dot >= vec.sqrMagnitude * 0.96f)
        {
            m_IsLookAt= false;
        }

        // A positive dot means the arrow's forward points away from the player, so it has flown
        // past.
        if (Vector3.Dot(this.MY_TRANSFORM.forward, (this.MY_TRANSFORM.position - m_PlayerTransform.position)) > 0)
        {
            DestroySelf();
        }
    }

    void SetAimParameter()
    {
        m_DistanceSqrFromPlayer = Vector3.SqrMagnitude(this.MY_TRANSFORM.position - m_PlayerTransform.position);
        // Max is the first bound, so the ratio is 0 at the max distance and 1 at the min; the
        // bounds are squared values. With Max 400, Min 100 and a squared distance of 250, the
        // ratio is 0.5, which gives the midpoint flight time and aim angle.
        m_DistanceRatio = Mathf.InverseLerp(m_ShootingDistanceMax, m_ShootingDistanceMin, m_DistanceSqrFromPlayer);

        m_FlightTime = Mathf.Lerp(m_FlightTimeMax, m_FlightTimeMin, m_DistanceRatio);
        m_AimAngle = Mathf.Lerp(m_AimAngleMax, m_AimAngleMin, m_DistanceRatio);

        // The target leads the player by forward × flight time × player speed.
        m_TargetPosition = this.m_PlayerTransform.position + this.m_PlayerTransform.forward * this.m_FlightTime * m_PlayerController.m_PlayerSpeed;

        // The speed is set so the straight-line distance takes exactly the flight time, and the
        // turn rate scales with it.
        m_Speed = Vector3.Distance(MY_TRANSFORM.position, m_TargetPosition) / m_FlightTime;
        m_RotationSpeed = m_Speed * m_RotationSpeedFactor;
    }

    void CheckHitToPlayer()
    {
        // The segment runs from one unit behind the last position to one unit ahead of the current
        // one, so a fast frame still crosses the player collider.
        if (Physics.Linecast(m_PreviousPosition, MY_TRANSFORM.position + MY_TRANSFORM.forward, m_PlayerLayerMask))
        {
            GlobalVariables.m_IsDamageToHorse = false;
            m_Runner.ApplyDamage(m_DamageAmount, MY_TRANSFORM);

            m_PlayerController.ApplyImpact(Vector3.right + Vector3.back, 1.0f, ImpactType.Arrow);

            m_WhistleSound.Stop();

            DestroySelf();
        }
        else if(m_IsSoundStarted == false && Time.timeScale == 1.0f)
        {
            // The whistle starts once per flight; the check depends on whether time runs at normal
            // speed or slowed.
            if((GlobalVariables.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude < _WhistleSoundDistanceSqr)
            {
                m_IsSoundStarted = true;
                m_WhistleSound.Play();
            }
        }
        else if(m_IsSoundStarted == false && Time.timeScale < 1.0f)
        {
            if ((GlobalVariables.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude < _WhistleSoundDistanceSqrAtSlowMotion)
            {
                m_IsSoundStarted = true;
                m_WhistleSound.Play();
            }
        }

        // The position is stored one unit back so the next segment overlaps this one.
        m_PreviousPosition = MY_TRANSFORM.position - MY_TRANSFORM.forward;
    }

    void DestroySelf()
    {
        // The trail is unparented first so it stays where it is instead of moving with the pooled
        // arrow.
        m_TrailTransform.parent = null;

        ObjectPool.AddIdleSpear(this);
    }
}
