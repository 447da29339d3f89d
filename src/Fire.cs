/*
 * Runs one pooled fireball through a timed cycle, restarted each time it becomes active: fusion
 * particles first, then a visible ball that follows waypoints while held on the tile ground by a
 * downward raycast, then fission particles at the ground point near the end of m_Duration. After
 * that it hands itself back to ObjectPool. Resize scales the transform, particle sizes and speeds
 * by m_Radius, using start speeds captured once in Start. A target waypoint must be set through
 * TargetWPTransform before movement begins, because Move reads it on every active frame.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    private Transform MY_TRANSFORM;

    public Transform m_BallTransform;
    public MeshRenderer m_BallMeshRenderer;

    public ParticleSystem m_ParticleSystem;
    public Light m_PointLight;
    public float m_BaseParticleSize;
    /// <summary>
    /// Update multiplies this by 0.017453292 (π/180) and by frame time before passing it to Rotate.
    /// </summary>
    public float m_BallRotationValue;
    public float m_Radius;
    private Vector3 m_Scale;
    private bool m_IsStarted;

    public ParticleSystem m_FusionMain;
    /// <summary>
    /// Base start speeds are captured once in Start, so each Resize multiplies the originals and
    /// repeated calls don't compound.
    /// </summary>
    private float _FusionMainStartSpeed;
    public ParticleSystem m_FusionDust1;
    public ParticleSystem m_FusionDust2;

    public ParticleSystem m_FissionShockWave1;
    private float _FissionShockWave1StarSpeed;
    public ParticleSystem m_FissionDust;
    private float _FissionDustStartSpeed;
    public ParticleSystem m_FissionFlare;
    public ParticleSystem m_FissionShockWave2;
    private float _FissionShockWave2StartSpeed;

    public Transform m_FissionTransform;

    private RaycastHit _Hit;

    /// <summary>
    /// None means the cycle hasn't begun; Fusion is the spawn burst; Move is travel; Fission is the
    /// closing burst, during which movement stops.
    /// </summary>
    private enum FireMassStates : byte { None, Fusion, Fission, Move }
    private FireMassStates m_State = FireMassStates.None;

    /// <summary>
    /// The total cycle length in seconds. Fission starts at m_Duration minus the second shockwave's
    /// lifetime: with 10 and 2, it starts at 8.
    /// </summary>
    public float m_Duration;
    private float m_ElapsedTime;

    private float m_FireBallSpeed = 6.0f;
    private Transform m_TargetWPTransform;

    private Vector3 m_VectorFromTargetWPToMe;
    /// <summary>
    /// Private and never assigned here, so it stays 0. Arrival means the fireball is level with the
    /// waypoint's plane or past it.
    /// </summary>
    private float m_WPArrivingTreshold;
    private WayPoint m_TargetWP;

    public LayerMask m_TileLayerMask;

    private RaycastHit m_HitInfo;
    private Vector3 m_RayHitPosition;
    /// <summary>
    /// The ray starts 2 units above the fireball (m_RaycastAdjustmentVector) and reaches 50 units
    /// down, so it still finds ground when the ball sits slightly below it.
    /// </summary>
    private float m_RayLength = 50.0f;
    private Vector3 m_RaycastAdjustmentVector = new Vector3(0, 2, 0);

    /// <summary>
    /// Sideways offset as a fraction of half the road width along the waypoint's right axis. With
    /// 0.5 and a road width of 8, the target is 2 units right of the waypoint.
    /// </summary>
    public float m_PositionPercentage;
    private Vector3 m_TargetPosition;

    /// <summary>
    /// Set in Resize to half the radius: the height of the ball's centre above the ground hit.
    /// </summary>
    private float m_GroundClearange;

    private Quaternion m_CurrentRotation;
    private Quaternion m_TargetRotation;
    private float m_RotationElapsedTime;
    /// <summary>
    /// Scales the rotation lerp's t, so a turn toward a new waypoint completes in 1/5 = 0.2
    /// seconds.
    /// </summary>
    private float m_RotationTimeFactor = 5.0f;

    public SoundFx m_FireballMoveSound;
    public SoundFx m_FireballEndSound;

    /// <summary>
    /// Write-only. It caches the WayPoint component so branching doesn't call GetComponent each
    /// time; null clears both references.
    /// </summary>
    public Transform TargetWPTransform
    {
        set
        {
            m_TargetWPTransform = value;

            if (m_TargetWPTransform != null)
            {
                m_TargetWP = m_TargetWPTransform.GetComponent<WayPoint>();
            }
            else
            {
                m_TargetWP = null;
            }
        }
    }

    /// <summary>
    /// The object persists across scene loads. Calling Start here fills the cached transform and
    /// base speeds from Awake on; the m_IsStarted guard turns Unity's own later Start call into a
    /// no-op.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Start();
    }

    private void Start()
    {
        if (m_IsStarted)
        {
            return;
        }
        m_IsStarted = true;

        m_State = FireMassStates.None;
        MY_TRANSFORM = transform;

        _FusionMainStartSpeed = m_FusionMain.startSpeed;
        _FissionShockWave1StarSpeed = m_FissionShockWave1.startSpeed;
        _FissionDustStartSpeed = m_FissionDust.startSpeed;
        _FissionShockWave2StartSpeed = m_FissionShockWave2.startSpeed;
    }

    /// <summary>
    /// For radius 2: scale becomes (2,2,2), ground clearance 1, and the fission and fusion start
    /// speeds double their captured bases.
    /// </summary>
    public void Resize()
    {
        m_ParticleSystem.startSize = m_Radius * m_BaseParticleSize;
        m_Scale = new Vector3(m_Radius, m_Radius, m_Radius);
        MY_TRANSFORM.localScale = m_Scale;

        m_GroundClearange = m_Radius * 0.5f;

        m_FissionShockWave1.startSpeed = _FissionShockWave1StarSpeed * m_Radius;
        m_FissionDust.startSpeed = _FissionDustStartSpeed * m_Radius;
        m_FissionShockWave2.startSpeed = _FissionShockWave2StartSpeed * m_Radius;

        m_FusionMain.startSpeed = _FusionMainStartSpeed * m_Radius;
        m_FusionMain.startSize = m_Radius;
    }

    /// <summary>
    /// Steps the cycle through its phases each frame using m_ElapsedTime. Phase tests run in
    /// sequence, so one frame can pass more than one threshold.
    /// </summary>
    private void Update()
    {
        // A restart clears every effect and returns the fireball to the pool at once, whatever
        // phase it was in.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
        {
            ResetAtSpawn();
            m_ElapsedTime = 0.0f;
            m_State = FireMassStates.None;
            ObjectPool.AddIdleFire(this);
            return;
        }

        // In these states the fireball freezes: no rotation, and no time accumulates.
        if ((GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Null) ||
            (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation))
        {
            return;
        }

        m_BallTransform.Rotate(Vector3.right, 0.017453292f * m_BallRotationValue * Time.deltaTime);

        // First active frame of a cycle: stop and clear any fission leftovers, play fusion, and
        // turn the light and move sound on.
        if (m_State == FireMassStates.None)
        {
            m_State = FireMassStates.Fusion;
            SetParticleSystemsEmitions(true, false);
            SetParticleSystemsEmitions(false, true);

            m_PointLight.enabled = true;

            if (m_FireballMoveSound != null)
            {
                 m_FireballMoveSound.Play();
            }
        }

        m_ElapsedTime += Time.deltaTime;

        // Once the fusion main particles have lived out their lifetime, the ball and its own
        // particle system appear and fusion is cleared.
        if ((m_ElapsedTime >= m_FusionMain.startLifetime) && (m_State == FireMassStates.Fusion))
        {
            m_BallMeshRenderer.enabled = true;
            m_ParticleSystem.Play();
            SetParticleSystemsEmitions(false, false);
            SetParticleSystemsEmitions(true, false);
            m_State = FireMassStates.Move;
        }

        // The enabled renderer acts as a once-only guard: after it is hidden here, this branch
        // can't fire again in the same cycle.
        if ((m_ElapsedTime >= (m_Duration - m_FissionShockWave2.startLifetime)) && (m_BallMeshRenderer.enabled))
        {
            m_BallMeshRenderer.enabled = false;

            m_ParticleSystem.Stop();
            m_ParticleSystem.Clear();

            SetParticleSystemsEmitions(false, false);

            // If the ray misses, the hit has no collider, and the fission effects stay where they
            // were last placed.
            SetPositionToGround();
            
            if (m_HitInfo.collider != null)
            {
                m_FissionTransform.position = m_HitInfo.point;
            }

            if (m_FireballMoveSound != null)
            {
                m_FireballMoveSound.Stop();
            }

            if (m_FireballEndSound != null)
            {
                m_FireballEndSound.Play();
            }

            SetParticleSystemsEmitions(true, true);

            m_PointLight.enabled = false;

            m_State = FireMassStates.Fission;
        }

        // While the end sound's first audio source is still playing, the method returns early.
        // Time keeps accumulating, and Move is skipped because this branch is taken.
        if (m_ElapsedTime >= m_Duration)
        {
            if ((m_FireballEndSound != null) && (m_FireballEndSound.m_AudioSources[0].isPlaying))
            {
                return;    
            }

            m_ElapsedTime = 0.0f;
            m_State = FireMassStates.None;

            ObjectPool.AddIdleFire(this);
        }
        else if (m_State != FireMassStates.Fission)
        {
            // Move runs in both the Fusion and Move states; only Fission holds the ball still.
            Move();
        }
    }

    /// <summary>
    /// isFission selects the particle group; isPlay chooses Play, or Stop plus Clear so that no
    /// live particles linger.
    /// </summary>
    private void SetParticleSystemsEmitions(bool isFission, bool isPlay)
    {
        if (isFission)
        {
            if (!isPlay)
            {
                m_FissionShockWave1.Stop();
                m_FissionShockWave1.Clear();

                m_FissionDust.Stop();
                m_FissionDust.Clear();

                m_FissionFlare.Stop();
                m_FissionFlare.Clear();

                m_FissionShockWave2.Stop();
                m_FissionShockWave2.Clear();
            }
            else
            {
                m_FissionShockWave1.Play();
                m_FissionDust.Play();
                m_FissionFlare.Play();
                m_FissionShockWave2.Play();
            }
        }
        else
        {
            if (!isPlay)
            {
                m_FusionMain.Stop();
                m_FusionMain.Clear();

                m_FusionDust1.Stop();
                m_FusionDust1.Clear();

                m_FusionDust2.Stop();
                m_FusionDust2.Clear();
            }
            else
            {
                m_FusionMain.Play();
                m_FusionDust1.Play();
                m_FusionDust2.Play();
            }
        }
    }

    /// <summary>
    /// The arrival check comes first so the turn starts at the waypoint. The rotation then lerps
    /// from the rotation captured in SetTargetPosition, and the ball moves along its local forward
    /// axis. At a speed factor of 1 and 60 fps, that is 6/60 = 0.1 units per frame, after which the
    /// ball is snapped to the ground.
    /// </summary>
    private void Move()
    {
        if (CheckArrivingToNextWP())
        {
            SetNewTargetWPTransform();
        }

        m_RotationElapsedTime += Time.deltaTime * m_RotationTimeFactor;
        // Quaternion.Lerp clamps t to 1, so the rotation holds at the target once the turn
        // finishes.
        MY_TRANSFORM.rotation = Quaternion.Lerp(m_CurrentRotation, m_TargetRotation, m_RotationElapsedTime);

        MY_TRANSFORM.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_FireBallSpeed);

        SetPositionToGround();
    }

    /// <summary>
    /// On a miss the position is left unchanged, so the ball keeps its last height.
    /// </summary>
    private void SetPositionToGround()
    {
        if (!Physics.Raycast(MY_TRANSFORM.position + m_RaycastAdjustmentVector, Vector3.down, out m_HitInfo, m_RayLength, m_TileLayerMask))
        {
            return;
        }

        m_RayHitPosition = m_HitInfo.point;
        m_RayHitPosition.y += m_GroundClearange;

        MY_TRANSFORM.position = m_RayHitPosition;
    }

    /// <summary>
    /// At a fork with two non-null next waypoints, the choice follows the player's side: negative
    /// picks index 0, positive picks 1, and exactly 0 picks at random (Random.Range with int
    /// arguments excludes 2). Otherwise the first next waypoint is used.
    /// </summary>
    private void SetNewTargetWPTransform()
    {
        if (((m_TargetWP.m_NextWayPoints.Length) == 2) && (m_TargetWP.m_NextWayPoints[1] != null))
        {
            if (GlobalVariables.m_PlayerController.m_PositionOnRoadWith < 0.0f)
            {
                TargetWPTransform = m_TargetWP.m_NextWayPoints[0];
            }
            else if (GlobalVariables.m_PlayerController.m_PositionOnRoadWith > 0.0f)
            {
                TargetWPTransform = m_TargetWP.m_NextWayPoints[1];
            }
            else
            {
                TargetWPTransform = m_TargetWP.m_NextWayPoints[Random.Range(0, 2)];
            }
        }
        else
        {
            TargetWPTransform = m_TargetWP.m_NextWayPoints[0];
        }

        SetTargetPosition();
    }

    private bool CheckArrivingToNextWP()
    {
        m_VectorFromTargetWPToMe = MY_TRANSFORM.position - m_TargetWPTransform.position;

        // The dot product of the waypoint's forward with the offset becomes non-negative once the
        // ball reaches the plane through the waypoint perpendicular to its forward.
        if (Vector3.Dot(m_TargetWPTransform.forward, m_VectorFromTargetWPToMe) >= m_WPArrivingTreshold)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Resets the turn timer and builds the target from the waypoint position, the sideways offset
    /// and the ground clearance. LookAt is applied and then undone only to read off the target
    /// rotation, so the visible turn happens gradually in Move.
    /// </summary>
    public void SetTargetPosition()
    {
        m_RotationElapsedTime = 0.0f;

        m_TargetPosition = m_TargetWPTransform.right;
        m_TargetPosition *= m_PositionPercentage * m_TargetWP.m_RoadWith * 0.5f;
        m_TargetPosition += m_TargetWPTransform.position;
        m_TargetPosition.y += m_GroundClearange;

        if (MY_TRANSFORM == null)
        {
            MY_TRANSFORM = transform;
        }

        m_CurrentRotation = MY_TRANSFORM.rotation;
        MY_TRANSFORM.LookAt(m_TargetPosition);
        m_TargetRotation = MY_TRANSFORM.rotation;
        MY_TRANSFORM.rotation = m_CurrentRotation;
    }

    /// <summary>
    /// Makes the ball and every particle system active at once.
    /// </summary>
    public void InitializeAtSpawn()
    {
        m_BallMeshRenderer.enabled = true;

        m_ParticleSystem.Play();

        m_FusionMain.Play();
        m_FusionDust1.Play();
        m_FusionDust2.Play();

        m_FissionShockWave1.Play();
        m_FissionDust.Play();
        m_FissionFlare.Play();
        m_FissionShockWave2.Play();
    }

    /// <summary>
    /// Hides the ball, then stops and clears every particle system so none linger while the
    /// fireball is pooled.
    /// </summary>
    public void ResetAtSpawn()
    {
        m_BallMeshRenderer.enabled = false;

        m_ParticleSystem.Stop();
        m_ParticleSystem.Clear();

        m_FusionMain.Stop();
        m_FusionMain.Clear();
        m_FusionDust1.Stop();
        m_FusionDust1.Clear();
        m_FusionDust2.Stop();
        m_FusionDust2.Clear();

        m_FissionShockWave1.Stop();
        m_FissionShockWave1.Clear();
        m_FissionDust.Stop();
        m_FissionDust.Clear();
        m_FissionFlare.Stop();
        m_FissionFlare.Clear();
        m_FissionShockWave2.Stop();
        m_FissionShockWave2.Clear();
    }
}
