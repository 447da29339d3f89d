/*
 * Runs the attack preparation state of the trap-laying enemy. Execute raises m_TrapCount to 2 once
 * game time reaches 60 s and drops it back to 1 below that. It then calls Pursuit, which runs to
 * the next waypoint at charge speed. After arrival, Pursuit picks the trap type and lateral spot
 * from the player's position across the road. It also eases the enemy's rotation and position
 * toward targets each frame. When the squared distance to the player falls within
 * m_AttackStartDistance, the state moves to Attack, which reads m_TrapCount, m_TrapType and the
 * percentages set here.
 */
using UnityEngine;

public class TrapperAttackPreparation : AttackPreparationBase
{
    #region SELF_VARIABLES

    /// <summary>
    /// Compared with the clamped pursuit distance below; moves shorter than 0.5 never cross-fade
    /// into the side walk.
    /// </summary>
    private float m_SideWalkAnimationStartTreshold = 0.5f;

    private MoveBase m_MoveBase;
    private PlayerController m_PlayerController;

    public string m_RunAnimation;
    public string m_IdleAnimation;
    public string m_SideWalkAnimation;

    private Vector3 m_LookPosition;

    private bool m_IsArrivedWP;

    private float m_AmountOfMovementOnPursuit;

    public float m_PursuitSpeedFactor;
    private float m_InternalPursuitSpeed;

    public int m_TrapCount;
    public float m_LeftTrapPositionPercentage = -0.6f;
    public float m_RightTrapPositionPercentage = 0.6f;
    /// <summary>
    /// This widens the side bands. Example: with defaults of ±0.6 and a value of 0.2, a player
    /// below -0.4 gets a left trap, one above 0.4 a right trap, and anyone between gets the centre
    /// trap.
    /// </summary>
    public float m_TrapHalfLengthPositionPercentage;
    public float m_CenterTrapPositionPercentage;

    public TrapType m_TrapType;

    private float _TrapIncreaseTime = 60f;

    #endregion


    #region BASE_METHODS

    public override void Start()
    {
        base.Start();
        m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
        m_PlayerController = GlobalVariables.m_PlayerController;
    }

    /// <summary>
    /// Finds the target rotation by briefly calling LookAt and then restoring the current rotation,
    /// so Pursuit can ease toward it instead of snapping. The y of zero keeps the facing
    /// horizontal.
    /// </summary>
    void GetRotationToNextWPOrientation()
    {
        m_LookPosition = -m_EnemyBase.m_NextWPTransform.forward;
        m_LookPosition.y = 0;
        m_LookPosition = MY_TRANSFORM.position + m_LookPosition;

        m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
        MY_TRANSFORM.LookAt(m_LookPosition);
        m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;
        MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
    }

    void Pursuit()
    {
        m_MoveBase.ChangeSpeedSet(SpeedSet.Charge);

        if (!m_IsArrivedWP)
        {
            // Once true, arrival is not checked again until OnExit clears it.
            m_IsArrivedWP = m_MoveBase.CheckArrivingToNextWP();
        }

        if (m_IsArrivedWP)
        {
            m_EnemyBase.m_Animation.CrossFade(m_IdleAnimation);

            /// trap position control
            if (m_TrapCount == 1)
            {
                if (m_LeftTrapPositionPercentage + m_TrapHalfLengthPositionPercentage > m_PlayerController.m_PositionOnRoadWith)//sol
                {
                    m_EnemyBase.m_PositionPercentage = m_LeftTrapPositionPercentage;
                    m_TrapType = TrapType.LeftTrap;
                }
                else if (m_RightTrapPositionPercentage - m_TrapHalfLengthPositionPercentage < m_PlayerController.m_PositionOnRoadWith)//sag
                {
                    m_EnemyBase.m_PositionPercentage = m_RightTrapPositionPercentage;
                    m_TrapType = TrapType.RightTrap;
                }
                else//orta
                {
                    m_EnemyBase.m_PositionPercentage = m_CenterTrapPositionPercentage;
                    m_TrapType = TrapType.CenterTrap;
                }
            }
            else
            {
                // Two traps: a player at or left of centre gives LeftAndCenter, and the enemy
                // stands at half the left percentage, -0.3 with the default -0.6, between the two
                // traps.
                if (m_PlayerController.m_PositionOnRoadWith <= 0.0f) /// 2 trap left
                {
                    m_EnemyBase.m_PositionPercentage = m_LeftTrapPositionPercentage * 0.5f;
                    m_TrapType = TrapType.LeftAndCenter;
                }
                else /// 2 trap right
                {
                    m_EnemyBase.m_PositionPercentage = m_RightTrapPositionPercentage * 0.5f;
                    m_TrapType = TrapType.RightAndCenter;
                }
            }

            GetRotationToNextWPOrientation();
            m_MoveBase.SetNewTargetPosition();
            // The distance is clamped to 0..2 and used both as the side-walk trigger and as its
            // playback speed; for example, 3 becomes 2, while 0.3 stays below the threshold but
            // still sets the speed.
            m_AmountOfMovementOnPursuit = Vector3.Distance(MY_TRANSFORM.position, m_EnemyBase.m_TargetPosition);
            m_AmountOfMovementOnPursuit = Mathf.Clamp(m_AmountOfMovementOnPursuit, 0.0f, 2.0f);

            if (m_AmountOfMovementOnPursuit >= m_SideWalkAnimationStartTreshold)
            {
                m_EnemyBase.m_Animation.CrossFade(m_SideWalkAnimation);
            }
            m_EnemyBase.m_Animation[m_SideWalkAnimation].speed = m_AmountOfMovementOnPursuit;


            MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);

            // The internal speed creeps toward m_MoveSpeed, and the position moves a fraction of
            // the remaining gap each frame, so the approach slows near the target.
            m_InternalPursuitSpeed = Mathf.Lerp(m_InternalPursuitSpeed, m_EnemyBase.m_MoveSpeed, Time.deltaTime);
            MY_TRANSFORM.position = Vector3.Lerp(MY_TRANSFORM.position, m_EnemyBase.m_TargetPosition, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_InternalPursuitSpeed * m_PursuitSpeedFactor);


        }
        else
        {
            m_EnemyBase.m_Animation.CrossFade(m_RunAnimation);
            // Before arrival, the lateral percentage is held at 0 while the target is recomputed.
            m_EnemyBase.m_PositionPercentage = 0.0f;
            m_MoveBase.SetNewTargetPosition();
            m_MoveBase.Move();
        }

    }

    public override void Enter()
    {
        m_EnemyBase.m_HasHeGoneAttackPreparationState = true;
    }

    public override void Execute()
    {
        // Example: at a game time of 75 s a count of 1 becomes 2; if the game time drops below 60
        // s, a count of 2 returns to 1.
        if (m_TrapCount == 1 && GameStatistics.m_GameTime >= _TrapIncreaseTime)
        {
            m_TrapCount = 2;
        }
        else if (m_TrapCount == 2 && GameStatistics.m_GameTime < _TrapIncreaseTime)
        {
            m_TrapCount = 1;
        }

        Pursuit();
    }

    public override void OnExit()
    {
        m_IsArrivedWP = false;
    }

    #endregion



    #region CHECK_TRANSIATION_CONDITIONS

    public override GlobalVariables.AIStates CheckNextStateConditions()
    {
        this.m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;

        /// Player Passed
        if (m_EnemyBase.CheckPlayerPassed())
        {
            return GlobalVariables.AIStates.PlayerPassed;
        }
        else if (m_DistanceFromRunner <= m_EnemyBase.m_AttackStartDistance)
        {
            return GlobalVariables.AIStates.Attack;
        }
        else
        {
            return GlobalVariables.AIStates.None;
        }

    }

    #endregion
}
