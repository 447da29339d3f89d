/*
 * Runs an archer enemy's attack-preparation state: Enter flags that the enemy has entered this
 * state and cross-fades to the idle animation. Each Execute refreshes two flags: whether a
 * tile-layer collider blocks the line from the eyes to the aim point, and whether the runner's
 * road heading matches the next waypoint's within a threshold. CheckNextStateConditions reads
 * those flags and picks PlayerPassed, Flee, Attack or None, in that order of priority. While
 * active, LateUpdate turns the body smoothly toward the reverse of the next waypoint's direction,
 * and OnExit clears both flags and snaps to the last target rotation.
 */
using UnityEngine;

public class ArcherAttackPreparation : AttackPreparationBase
{
    /// <summary>
    /// The default mask 1 &lt;&lt; 8 selects layer 8 only, so only colliders on that layer can hide
    /// the player.
    /// </summary>
    public LayerMask m_TileLayerMask = 1 << 8;

    public float m_RoadSlopeThreshold;
    Vector3 m_PlayerForwardDirection;
    public bool m_IsRoadSlopeConvenient;

    public bool m_IsPlayerVisible;

    Vector3 m_LookPosition;

    public string m_IdleAnimation;

    public override void Start()
    {
        base.Start();
    }

    void LateUpdate()
    {
        if(m_IsActive)
        {
            AdjustBodyRotation();
        }
    }

    public override void Enter()
    {
        this.m_EnemyBase.m_HasHeGoneAttackPreparationState = true;

        m_EnemyBase.m_Animation.CrossFade(m_IdleAnimation);
    }

    public override void Execute()
    {
        CheckRoadSpole();
        CheckPlayerVisibility();
    }

    public void CheckPlayerVisibility()
    {
        // Linecast is true when any collider in the mask lies on the eye-to-aim segment, so the
        // player counts as visible only when nothing on those layers is in between.
        if (Physics.Linecast(this.m_EnemyBase.m_MyEyes.position, this.m_EnemyBase.m_AimPoint.position, m_TileLayerMask))
        {
            m_IsPlayerVisible = false;
        }
        else
        {
            m_IsPlayerVisible = true;
        }
    }

    public void CheckRoadSpole()
    {
        // Copies the next waypoint's vertical component into the runner's direction, so the
        // pitch difference drops out and the angle compares the headings of the two roads, as in
        // MageAttackPreparation: the archer throws only while the runner rides its road's way.
        m_PlayerForwardDirection = m_EnemyBase.m_PlayerController.m_PreviousWP.forward;
        m_PlayerForwardDirection.y = m_EnemyBase.m_NextWPTransform.forward.y;

        // m_RoadSlopeThreshold is in degrees; zero demands identical heading.
        if (Vector3.Angle(m_EnemyBase.m_NextWPTransform.forward, m_PlayerForwardDirection) <= m_RoadSlopeThreshold)
        {
            m_IsRoadSlopeConvenient = true;
        }
        else
        {
            m_IsRoadSlopeConvenient = false;
        }
    }

    void AdjustBodyRotation()
    {
        GetRotationToNextWPOrientation();
        // Quaternion.Lerp clamps t to 0..1, so once frame time times the speed factors reaches 1
        // the body snaps straight to the target.
        this.MY_TRANSFORM.rotation = Quaternion.Lerp(this.MY_TRANSFORM.rotation, this.m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * this.m_EnemyBase.m_RotateSpeed);
    }

    void GetRotationToNextWPOrientation()
    {
        // Negating the forward and zeroing y gives a level direction facing back along the road; a
        // waypoint forward of (0, 0.2, 1) becomes (0, 0, -1).
        m_LookPosition = -m_EnemyBase.m_NextWPTransform.forward;
        m_LookPosition.y = 0f;

        m_LookPosition = this.MY_TRANSFORM.position + m_LookPosition;

        // LookAt serves only to compute the target; the saved rotation is restored right after, so
        // the visible turn is left to the Lerp in AdjustBodyRotation.
        this.m_EnemyBase.m_CurrentRotation = this.MY_TRANSFORM.rotation;
        this.MY_TRANSFORM.LookAt(m_LookPosition);
        this.m_EnemyBase.m_TargetRotation = this.MY_TRANSFORM.rotation;
        this.MY_TRANSFORM.rotation = this.m_EnemyBase.m_CurrentRotation;
    }

    public override GlobalVariables.AIStates CheckNextStateConditions()
    {
        // This is a squared distance, so m_FleeStartDistance must be squared too: fleeing at 10
        // units needs a value of 100.
        this.m_DistanceFromRunner = (this.m_EnemyBase.m_PlayerTransform.position - this.MY_TRANSFORM.position).sqrMagnitude;

        // The check order sets the priority: passing the player beats fleeing, and fleeing beats
        // attacking.
        if (this.m_EnemyBase.CheckPlayerPassed())
        {
            return GlobalVariables.AIStates.PlayerPassed;
        }

        if (this.m_DistanceFromRunner <= this.m_EnemyBase.m_FleeStartDistance)
        {
            return GlobalVariables.AIStates.Flee;
        }
        // Both flags come from the last Execute; OnExit resets them so true values from an earlier
        // stay do not carry over.
        if (m_IsPlayerVisible && m_IsRoadSlopeConvenient)
        {
            return GlobalVariables.AIStates.Attack;
        }
        return GlobalVariables.AIStates.None;
    }

    public override void OnExit()
    {
        m_IsPlayerVisible = false;
        m_IsRoadSlopeConvenient = false;
        // Completes any pending turn at once so the next state starts from the final facing.
        this.MY_TRANSFORM.rotation = this.m_EnemyBase.m_TargetRotation;
    }
}
