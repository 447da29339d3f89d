/*
 * Drives the bow attack through animation events. Once per run, guarded by a global flag, it adds
 * three events to the bow clip: EnableVisualArrow at the start, ThrowArrow at 0.32 s and
 * ReturnIdle at the clip's end. ThrowArrow gets a pooled arrow and trail through GetIdleArrow and
 * reads the Runner's last screen-to-scene hit. It then decides whether the arrow homes on an
 * enemy, symbol or ground point or flies straight, and calls Arrow.Initialize. ReturnIdle lowers
 * the bow and, through SetupBowForNextShoot, hands a queued second hit back to the Runner.
 */
using UnityEngine;

public class BowAnimationEvent : MonoBehaviour
{
    public Runner m_Runner;
    public Animation m_BowAnimation;

    Transform m_ArrowTransform;
    Arrow m_Arrow;
    Transform m_ArrowTrailTransform;
    public Transform m_ArrowNode;
    EnemyBase m_TargetEnemyBase;
    Symbol m_TargetSymbol;

    string m_BowAnimationName = "Weapon_Bow";
    public Transform m_VisualArrow;

    public Transform m_BowString;

    float m_AttackRange;
    float m_MaxThrowAngle = 80f;
    float m_AttackRangeCheckValue = 25;
    Vector3 m_TempTargetPosition;


    public SoundFx m_DrawTheBowSound;
    public SoundFx m_ThrowArrowSound;

    public void Restart()
    {
        // Rewinds the mid attack animation and hides the held arrow.
        m_Runner.m_Knight.animation[m_Runner.m_RangedAttackMidAnimation].normalizedTime = 0;
        m_VisualArrow.gameObject.SetActive(false);
    }
    void Start()
    {
        // AddEvent changes the shared clip, so repeating it from another instance would add each
        // event again. The global flag limits setup to once.
        if (!GlobalVariables.m_BowAnimationSetupComplete)
        {
            SetupBowAnimation();
            GlobalVariables.m_BowAnimationSetupComplete = true;
        }
    }

    void SetupBowAnimation()
    {
        AnimationEvent scActionStartDrawTheBow = new AnimationEvent();
        scActionStartDrawTheBow.time = 0f;
        scActionStartDrawTheBow.functionName = "EnableVisualArrow";

        AnimationEvent scActionReleaseArrow = new AnimationEvent();
        scActionReleaseArrow.time = 0.32f;
        scActionReleaseArrow.functionName = "ThrowArrow";

        AnimationEvent scActionReturnIdle = new AnimationEvent();
        // Placing this event at the clip length makes it fire when the clip finishes.
        scActionReturnIdle.time = m_BowAnimation[m_BowAnimationName].clip.length;
        scActionReturnIdle.functionName = "ReturnIdle";

        m_BowAnimation[m_BowAnimationName].clip.AddEvent(scActionStartDrawTheBow);
        m_BowAnimation[m_BowAnimationName].clip.AddEvent(scActionReleaseArrow);
        m_BowAnimation[m_BowAnimationName].clip.AddEvent(scActionReturnIdle);
    }

    public void EnableVisualArrow()
    {
        m_VisualArrow.gameObject.SetActive(true);
        m_DrawTheBowSound.Play();
    }

    public void ThrowArrow()
    {
        // No shot while the weapon is being changed; the held arrow and the draw sound are left as
        // they are.
        if (m_Runner.m_RunnerState == RunnerStates.ChangeWeapon)
        {
            return;
        }

        if (GetIdleArrow())
        {
            // Nothing under the screen ray. With the enemy and point cleared, Arrow treats the
            // shot as a miss aimed along m_RayDirection.
            if (m_Runner.m_Hit.collider == null)
            {
                m_Arrow.m_TargetEnemyTransform = null;
                m_Arrow.m_TargetPoint = Vector3.zero;
                m_Arrow.m_RayDirection = m_Runner.m_RayFromScreenToScene.direction;

                m_Arrow.Initialize(true);
            }
            else
            {
                m_TargetEnemyBase = m_Runner.m_Hit.collider.GetComponent<EnemyBase>();

                if (m_TargetEnemyBase != null)
                {
                    m_TempTargetPosition = m_TargetEnemyBase.transform.position;
                    m_TempTargetPosition.y = m_Runner.transform.position.y;

                    // An enemy not moving forward must be farther than squared range 25, which is
                    // 5 units. For one moving forward the range is 0, so only the angle test
                    // counts.
                    if (!m_TargetEnemyBase.m_IsMovingForwardDirection)
                    {
                        m_AttackRange = m_AttackRangeCheckValue;
                        
                    }
                    else
                    {
                        m_AttackRange = 0;
                        
                    }

                    // Homing needs the target, flattened to the rider's height, within 80° of the
                    // rider's forward (dot above cos 80°, about 0.17) and beyond the range.
                    // Otherwise the arrow flies straight to a point 50 units along its own
                    // forward.
                    if (Vector3.Dot(m_Runner.transform.forward, (m_TempTargetPosition - m_Runner.transform.position).normalized) > Mathf.Cos(m_MaxThrowAngle * Mathf.Deg2Rad)
                        && (m_Runner.transform.position - m_TempTargetPosition).sqrMagnitude > m_AttackRange)
                    {
                        m_Arrow.m_TargetEnemyBase = m_TargetEnemyBase;
                        m_Arrow.m_TargetPoint = Vector3.zero;
                        m_Arrow.m_TargetEnemyTransform = m_Runner.m_Hit.collider.transform;
                        m_Arrow.m_TargetSymbolTransform = null;

                        m_Arrow.Initialize(false);
                    }
                    else
                    {
                        m_Arrow.m_TargetPoint = m_ArrowTransform.position + m_ArrowTransform.forward * 50;
                        m_Arrow.m_TargetEnemyTransform = null;

                        m_Arrow.Initialize(true);
                    }

                }
                else
                {
                    m_TargetSymbol = m_Runner.m_Hit.collider.GetComponent<Symbol>();

                    if (m_TargetSymbol != null)
                    {
                        m_TempTargetPosition = m_TargetSymbol.transform.position;
                        m_TempTargetPosition.y = m_Runner.transform.position.y;

                        // For a symbol, only the symbol transform is left as the target.
                        if (Vector3.Dot(m_Runner.transform.forward, (m_TempTargetPosition - m_Runner.transform.position).normalized) > Mathf.Cos(m_MaxThrowAngle * Mathf.Deg2Rad))
                        {
                            if ((m_Runner.transform.position - m_TempTargetPosition).sqrMagnitude > m_AttackRange)
                            {
                                m_Arrow.m_TargetEnemyBase = null;
                                m_Arrow.m_TargetEnemyTransform = null;
                                m_Arrow.m_TargetPoint = Vector3.zero;
                                m_Arrow.m_TargetSymbolTransform = m_TargetSymbol.transform;

                                m_Arrow.Initialize(false);
                            }
                        }
                    }
                    else
                    {
                        // Any other collider, such as ground, uses a fixed squared distance of 25
                        // and aims at the hit point itself.
                        m_TempTargetPosition = m_Runner.m_Hit.point;
                        m_TempTargetPosition.y = m_Runner.transform.position.y;

                        if (Vector3.Dot(m_Runner.transform.forward, (m_TempTargetPosition - m_Runner.transform.position).normalized) > Mathf.Cos(m_MaxThrowAngle * Mathf.Deg2Rad)
                            && (m_Runner.transform.position - m_TempTargetPosition).sqrMagnitude >= 25)
                        {
                            m_Arrow.m_TargetPoint = m_Runner.m_Hit.point;
                            m_Arrow.m_TargetEnemyTransform = null;

                            m_Arrow.Initialize(false);
                        }
                        else
                        {
                            m_Arrow.m_TargetPoint = m_ArrowTransform.position + m_ArrowTransform.forward*50;
                            m_Arrow.m_TargetEnemyTransform = null;                           

                            m_Arrow.Initialize(true);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("Idle Arrow Gelmedi!!!!!!!!!!!!!");
            return;
        }

        // Switches from the draw sound to the release sound and hides the held arrow.
        m_DrawTheBowSound.Stop();
        m_ThrowArrowSound.Play();
        m_VisualArrow.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns false when the pool has no arrow. Otherwise it attaches a pooled trail at the
    /// arrow's origin, copies the held arrow's pose and sets the arrow type. The type is explosive
    /// only if that type is selected and stock remains.
    /// </summary>
    public bool GetIdleArrow()
    {
        m_ArrowTransform = ObjectPool.GetIdleArrow();
        if (m_ArrowTransform == null)
        {
            return false;
        }

        m_Arrow = m_ArrowTransform.GetComponent<Arrow>();
        m_ArrowTrailTransform = null;
        m_ArrowTrailTransform = ObjectPool.GetIdleArrowTrail();
        if (m_ArrowTrailTransform == null)
        {
            Debug.Log("ArrowTrailTransform is NULL");
        }
        // Unparents the trail from wherever it was before fixing it to the new arrow.
        m_ArrowTrailTransform.parent = null;

        m_ArrowTrailTransform.parent = m_ArrowTransform;

        if (m_ArrowTrailTransform.parent == null)
        {
            Debug.Log("Arrow Trail Transform Parent is null=======-----====------=====-");
        }

        m_ArrowTrailTransform.localPosition = Vector3.zero;
        m_ArrowTrailTransform.localRotation = Quaternion.identity;


        m_Arrow.m_TrailTransform = m_ArrowTrailTransform;

        // Parenting, zeroing the local pose and unparenting copies m_VisualArrow's world position
        // and rotation onto the arrow.
        m_ArrowTransform.parent = m_VisualArrow;
        m_ArrowTransform.localPosition = Vector3.zero;
        m_ArrowTransform.localRotation = Quaternion.identity;
        m_ArrowTransform.parent = null;



        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentArrow == GlobalVariables.MiscItemTypes.ExposiveArrow)
        {
            if (GlobalVariables.m_ExplosiveArrowCount > 0)
            {
                m_Arrow.m_ArrowType = GlobalVariables.MiscItemTypes.ExposiveArrow;

                // In the tutorial, explosive arrows are used without reducing stock.
                if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
                {
                    return true;
                }

                GlobalVariables.m_ExplosiveArrowCount--;
                // The inventory entry at index 1 is decremented in step with the global count.
                GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[1]--;

                if (GlobalVariables.m_ExplosiveArrowCount == 0)
                {
                    GlobalVariables.m_ExplosiveArrowCount = 0;
                    GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedMiscItems[1] = 0;
                }
            }
            else
            {
                m_Arrow.m_ArrowType = GlobalVariables.MiscItemTypes.OrdinaryArrow;
            }
        }
        else
        {
            m_Arrow.m_ArrowType = GlobalVariables.MiscItemTypes.OrdinaryArrow;
        }


            return true;

    }

    /// <summary>
    /// Plays the mid attack animation backwards from its end to lower the bow, if the rider is
    /// still shooting: a spell cast or a hit taken meanwhile plays its own clip, whose end returns
    /// to idle (faded out, it would leave the rider in that state for good).
    /// </summary>
    public void ReturnIdle()
    {
        // The bow string is released from the hand whatever the rider's state.
        m_Runner.AttachBowStringToRiderHand(false);
        if (m_Runner.m_RunnerState == RunnerStates.AttackBow)
        {
            m_Runner.m_Knight.animation[m_Runner.m_RangedAttackMidAnimation].normalizedTime = 1;
            m_Runner.m_Knight.animation[m_Runner.m_RangedAttackMidAnimation].speed = -1;
            m_Runner.m_Knight.animation.CrossFade(m_Runner.m_RangedAttackMidAnimation);
        }


        // Runs in every state, so the next shot is prepared even after a spell or a hit.
        SetupBowForNextShoot();
    }

    void SetupBowForNextShoot()
    {
        // A queued second arrow's stored hit becomes the next target once; clearing the flag stops
        // it repeating.
        if (m_Runner.m_SecondArrow)
        {
            m_Runner.m_NextHit = m_Runner.m_SecondHit;
            m_Runner.m_NextHitAvailable = true;
            m_Runner.m_SecondArrow = false;
        }
        else
        {
            m_Runner.m_NextHitAvailable = false;
        }

        m_Runner.StartAfterRangeAttack();
    }
}
