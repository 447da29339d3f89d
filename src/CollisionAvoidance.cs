/*
 * Runs per-frame hazard checks and steering for one enemy. Each Update projects this enemy's
 * position and forward and the player's position onto the XZ plane. It then tests the pooled
 * fires, fireballs, traps and freeze storms, which can kill or freeze the enemy. Next it rebuilds
 * the enemy's avoidance vector from the player and from nearby enemies, and last it asks MoveBase
 * to recompute its target position and rotation. The side of each push comes from the sign of a
 * cross product's z, and its strength grows as the squared distance shrinks. Horse units also move
 * their lane percentage relative to the player or a neighbouring horse unit.
 */
using UnityEngine;

public class CollisionAvoidance : MonoBehaviour
{
    #region INITIALIZE

    Transform MY_TRANSFORM;
    EnemyBase m_EnemyBase;
    MoveBase m_MoveBase;
    Transform m_PlayerTransform;
    PlayerController m_PlayerController;
	StateManager m_StateManager;

    #endregion

    /// <summary>
    /// This value is compared against squared distances, so it is a squared radius.
    /// </summary>
    public float m_CollisionAvoidanceDistance;
    /// <summary>
    /// This is a lane offset added to or subtracted from a lane position kept within -1..1.
    /// </summary>
    public float m_AvoidPositionPercentage;

    float m_DistanceFromPlayer;
    float m_DistanceFactor;

    public Vector3 m_AvoidanceVector;

    Vector2 m_PlayerPositionOnTwoDimension;
    Vector2 m_VectorFromMeToPlayer;
    DeathBase m_DeathBase;
	FreezeBase m_FreezeBase;

    /// <summary>
    /// The push strength is Max at zero distance and falls to Min at the edge of the avoidance
    /// radius.
    /// </summary>
    public float m_VectorMagnitudeFactorMin, m_VectorMagnitudeFactorMax;
    float m_VectorMagnitudeFactor;

    Vector2 m_OperandEnemyPositionOnTwoDimension;
    Vector2 m_MyPositionOnTwoDimension;
    Vector2 m_VectorFromMeToOperandEnemy;
    Vector2 m_MyForwardVectorOnTwoDimension;

    Vector3 m_CrossVectorForAvoidance;
    float m_DistanceFromOperandEnemy;

    EnemyBase m_OperandEnemyBase;

    void Start()
    {
        MY_TRANSFORM= transform;
        m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
        m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();

        m_PlayerTransform = GlobalVariables.m_PlayerTransform;
        m_PlayerController = GlobalVariables.m_PlayerController;

		m_StateManager = MY_TRANSFORM.GetComponent<StateManager>();

        m_DeathBase = MY_TRANSFORM.GetComponent<DeathBase>();
		m_FreezeBase = MY_TRANSFORM.GetComponent<FreezeBase>();

        m_AvoidanceVector = Vector3.zero;
    }

    void Update()
    {
        // Start is re-run to refetch the cached references when either one is null.
        if(MY_TRANSFORM == null || m_PlayerTransform == null)
        {
            Start();
        }

        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MainMenu)
        {
            return;
        }

        // This step must run before the avoidance steps, which read these XZ values.
        SetPositionVariables();

        // A kill or freeze here changes the state, yet the avoidance and MoveBase calls below
        // still run this frame.
        CheckActiveFires();
        CheckActiveFireBalls();
        CheckActiveTraps();
		CheckActiveFreezeStorms();

        AvoidFromPlayer();
        AvoidFromNearEnemies();

        // These calls come last, after the avoidance vector and lane percentage for this frame are
        // set.
        m_MoveBase.SetNewTargetPosition();
        m_MoveBase.SetNewTargetRotation();
    }

    void SetPositionVariables()
    {
        // The Vector2 takes its x from world x and its y from world z, so height is ignored.
        m_MyPositionOnTwoDimension.x = MY_TRANSFORM.position.x;
        m_MyPositionOnTwoDimension.y = MY_TRANSFORM.position.z;

        m_MyForwardVectorOnTwoDimension.x = MY_TRANSFORM.forward.x;
        m_MyForwardVectorOnTwoDimension.y = MY_TRANSFORM.forward.z;

        m_PlayerPositionOnTwoDimension.x = m_PlayerTransform.position.x;
        m_PlayerPositionOnTwoDimension.y = m_PlayerTransform.position.z;

        m_VectorFromMeToPlayer = m_PlayerPositionOnTwoDimension - m_MyPositionOnTwoDimension;
    }

	void CheckActiveFreezeStorms()
    {
        // Since && binds tighter than ||, this reads (mounted and horse dead) or (foot unit and
        // dead); a mounted unit whose rider died but whose horse lives is still tested.
        if(m_EnemyBase.m_EnemyType == EnemyType.MountedUnit && m_EnemyBase.m_IsHorseDeath || m_EnemyBase.m_EnemyType == EnemyType.FootUnit && m_EnemyBase.m_IsEnemyAlive == false)
        {
            return;
        }

        foreach(FreezeStorm freezeStorm in ObjectPool.m_ActiveFreezeStorm)
        {
            // The radius is squared here to match sqrMagnitude.
            if((MY_TRANSFORM.position - freezeStorm.transform.position).sqrMagnitude <= freezeStorm.m_Radius * freezeStorm.m_Radius)
            {
                // A freeze only starts when the freeze state is not already active, so the counter
                // rises once per freeze even while the enemy stays inside the storm.
                if(m_FreezeBase.m_IsActive == false)
                {
                    if(m_EnemyBase.m_EnemySubType == EnemySubType.Mage)
                    {
                        // A mage's fire particles are stopped before it freezes.
                        for(int i = 0; i < m_DeathBase.m_Fires.Length; i++)
                        {
                            m_DeathBase.m_Fires[i].Stop();
                        }
                    }

                    GameStatistics.FrozenEnemyCount++;
                    m_StateManager.ChangeState(GlobalVariables.AIStates.Freeze);
                    break;
                }
            }
        }
    }

    void CheckActiveFires()
    {
        if(m_EnemyBase.m_IsEnemyAlive == false)
        {
            return;
        }

        // Mages are not killed by fire masses.
        if(m_EnemyBase.m_EnemySubType == EnemySubType.Mage)
        {
            return;
        }

        foreach (Fire fire in ObjectPool.m_ActiveFires)
        {
            if ((MY_TRANSFORM.position - fire.transform.position).sqrMagnitude <= fire.m_Radius * fire.m_Radius)
            {
                m_EnemyBase.m_DeathType = DeathTypes.ByFireMass;
                GameStatistics.KillByFireMassCount++;
                // This array is indexed by the subtype's integer value, so it needs one slot per
                // subtype.
                GameStatistics.m_KilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GameStatistics.KillAfterDamageTaken++;
                GameStatistics.m_TimeAfterLastKill = 0f;

                GameStatistics.AddNewKillScore();

                ActivateDeadState();

                break;
            }
        }
    }

    void CheckActiveFireBalls()
    {
        if (m_EnemyBase.m_IsEnemyAlive == false || m_EnemyBase.m_EnemySubType == EnemySubType.Mage)
        {
            return;
        }

        foreach(FireBall fireBall in ObjectPool.m_ActiveFireBalls)
        {
            // Unlike Fire, the radius is not squared here, so m_FireBallRadius is itself a squared
            // value: 4 means 2 units. Fireballs that have started pooling are ignored.
            if((MY_TRANSFORM.position - fireBall.transform.position).sqrMagnitude <= fireBall.m_FireBallRadius && fireBall.m_IsPoolingStarted == false)
            {
                m_EnemyBase.m_DeathType = DeathTypes.ByFire;
                GameStatistics.KillByFireCount++;
                GameStatistics.m_KilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;

                GameStatistics.AddNewKillScore();

                ActivateDeadState();

                break;
            }
        }
    }

    void CheckActiveTraps()
    {
        if (m_EnemyBase.m_IsEnemyAlive == false)
        {
            return;
        }

        foreach (Trap trap in ObjectPool.m_ActiveTraps)
        {
            // m_ReachDistance is likewise compared unsquared against a squared distance, and
            // inactive traps are ignored.
            if ((MY_TRANSFORM.position - trap.transform.position).sqrMagnitude <= trap.m_ReachDistance && trap.m_IsActive == true)
            {
                // When a forward-moving enemy meets a trap on a waypoint that sorts before its
                // next waypoint, break ends the loop, so no other trap is checked this frame.
                if(m_EnemyBase.m_IsMovingForwardDirection == true && 
                    trap.m_WP.m_SortingNumber < m_EnemyBase.m_NextWP.m_SortingNumber)
                {
                    break;
                }
                
                m_EnemyBase.m_DeathType = DeathTypes.ByTrap;
                GameStatistics.KillByTrapCount++;
                GameStatistics.m_KilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GameStatistics.AddNewKillScore();

                ActivateDeadState();

                break;
            }
        }
    }

    public void ActivateDeadState()
    {
        // Mounted units also mark their horse as dead, which the freeze check reads to skip them.
        if(m_EnemyBase.m_EnemyType == EnemyType.MountedUnit)
        {
            m_EnemyBase.m_IsHorseDeath = true;
        }
        m_EnemyBase.m_IsEnemyAlive = false;
        m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
    }

    #region Player Avoid

    void AvoidFromPlayer()
    {
        m_DistanceFromPlayer = (MY_TRANSFORM.position - m_PlayerTransform.position).sqrMagnitude;

        // The vector is reset every frame so an enemy out of range gets no player push before
        // neighbour pushes are added.
        m_EnemyBase.m_AvoidanceVector = Vector3.zero;

        if (m_DistanceFromPlayer <= m_CollisionAvoidanceDistance)
        {
            // Touching the player while the burning-horseman component is enabled kills this
            // enemy, unless its death state is already active. The lightning plays and the method
            // returns without any avoidance.
            if (this.m_EnemyBase.m_PlayerBurningHorseman.enabled == true && m_DeathBase.m_IsActive == false)
            {
                for(int i = 0; i < m_EnemyBase.m_LightningParticleSytems.Length; i++)
                {
                    m_EnemyBase.m_LightningParticleSytems[i].Play();
                }

                m_EnemyBase.m_DeathType = DeathTypes.ByBurningHorseman;
                GameStatistics.KillByBurningHorsemanCount++;
                GameStatistics.m_KilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GlobalVariables.m_AllData.m_StatisticData.m_TotalKilledEnemies[(int)m_EnemyBase.m_EnemySubType]++;
                GameStatistics.KillAfterDamageTaken++;
                GameStatistics.m_TimeAfterLastKill = 0f;

                GameStatistics.AddNewKillScore();

                ActivateDeadState();

                return;
            }

            // For example, with an avoidance distance of 16, a squared distance of 4, Max 2 and
            // Min 0.5: the factor is 0.25 and the strength is Lerp(2, 0.5, 0.25) = 1.625.
            m_DistanceFactor = Mathf.InverseLerp(0f, m_CollisionAvoidanceDistance, m_DistanceFromPlayer);
            m_VectorMagnitudeFactor = Mathf.Lerp(this.m_VectorMagnitudeFactorMax, this.m_VectorMagnitudeFactorMin, m_DistanceFactor);

            // The Vector2 arguments widen to Vector3 with z = 0, so the cross lies on z. Forward
            // (0,1) with the player at (1,0) gives z = 0·0 − 1·1 = −1, which picks the left
            // branch.
            m_CrossVectorForAvoidance = Vector3.Cross(m_MyForwardVectorOnTwoDimension, m_VectorFromMeToPlayer);

            if (m_CrossVectorForAvoidance.z > 0)
            {
                m_AvoidanceVector = Vector3.right;
                
                if(m_EnemyBase.m_IsMovingForwardDirection)
                {
                    // The lane moves relative to the player's lane only while the result stays
                    // inside (-1, 1). With the player at 0.8 and an offset of 0.3, the result 1.1
                    // fails, so a horse unit pushes the player sideways through m_AvoidVector
                    // instead.
                    if (m_PlayerController.m_PositionOnRoadWith + m_AvoidPositionPercentage < 1)
                    {
                        m_EnemyBase.m_PositionPercentage = m_PlayerController.m_PositionOnRoadWith + m_AvoidPositionPercentage;
                    }
                    else
                    {
                        if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior || m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher)
                        {
                            m_PlayerController.m_AvoidVector = -m_PlayerTransform.right * m_VectorMagnitudeFactor;
                        }
                    }
                }
                else
                {
                    // When not moving forward, the offset signs and the push direction are
                    // mirrored.
                    if (m_PlayerController.m_PositionOnRoadWith - m_AvoidPositionPercentage > -1)
                    {
                        m_EnemyBase.m_PositionPercentage = m_PlayerController.m_PositionOnRoadWith - m_AvoidPositionPercentage;
                    }
                    else
                    {
                        if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior || m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher)
                        {
                            m_PlayerController.m_AvoidVector = m_PlayerTransform.right * m_VectorMagnitudeFactor;
                        }
                    }
                }
            }
            else
            {
                // This branch mirrors the right-hand case with the opposite offset signs and push
                // directions.
                m_AvoidanceVector = Vector3.left;
                
                if (m_EnemyBase.m_IsMovingForwardDirection)
                {
                    if (m_PlayerController.m_PositionOnRoadWith - m_AvoidPositionPercentage > -1)
                    {
                        m_EnemyBase.m_PositionPercentage = m_PlayerController.m_PositionOnRoadWith - m_AvoidPositionPercentage;
                    }
                    else
                    {
                        if (m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior || m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher)
                        {
                            m_PlayerController.m_AvoidVector = m_PlayerTransform.right * m_VectorMagnitudeFactor;
                        }
                    }
                    
                }
                else
                {
                    if (m_PlayerController.m_PositionOnRoadWith + m_AvoidPositionPercentage < 1)
                    {
                        m_EnemyBase.m_PositionPercentage = m_PlayerController.m_PositionOnRoadWith + m_AvoidPositionPercentage;
                    }
                    else
                    {
                        if (m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior || m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher)
                        {
                            m_PlayerController.m_AvoidVector = -m_PlayerTransform.right * m_VectorMagnitudeFactor;
                        }
                    }
                }
            }
            
            // Assigned, not added, so the total starts from the player push; the near-enemy pushes are
            // then added on top, which is why the player avoidance must run first.
            m_EnemyBase.m_AvoidanceVector = m_AvoidanceVector * this.m_VectorMagnitudeFactor;
        }
    }

    #endregion

    void AvoidFromNearEnemies()
    {
        // Null entries and neighbours outside the squared avoidance radius are skipped.
        for (int t = 0; t < m_EnemyBase.m_NearEnemies.Length; t++)
        {
            if(m_EnemyBase.m_NearEnemies[t] != null)
            {
                m_DistanceFromOperandEnemy = (MY_TRANSFORM.position - m_EnemyBase.m_NearEnemies[t].position).sqrMagnitude;

                if(m_DistanceFromOperandEnemy > m_CollisionAvoidanceDistance)
                {
                    continue;
                }

                m_OperandEnemyPositionOnTwoDimension.x = m_EnemyBase.m_NearEnemies[t].position.x;
                m_OperandEnemyPositionOnTwoDimension.y = m_EnemyBase.m_NearEnemies[t].position.z;

                m_VectorFromMeToOperandEnemy = m_OperandEnemyPositionOnTwoDimension - m_MyPositionOnTwoDimension;

                m_CrossVectorForAvoidance = Vector3.Cross(m_MyForwardVectorOnTwoDimension, m_VectorFromMeToOperandEnemy);
                
                // Each close neighbour adds its own push, so two close neighbours on the same side
                // roughly double the sideways force.
                m_DistanceFactor = Mathf.InverseLerp(0f, m_CollisionAvoidanceDistance, m_DistanceFromOperandEnemy);
                m_VectorMagnitudeFactor = Mathf.Lerp(this.m_VectorMagnitudeFactorMax, this.m_VectorMagnitudeFactorMin, m_DistanceFactor);

                if (m_CrossVectorForAvoidance.z > 0)
                {
                    m_AvoidanceVector = Vector3.right;
                }
                else
                {
                    m_AvoidanceVector = Vector3.left;
                }

                // The push is added on top of the player push, which was assigned first.
                m_EnemyBase.m_AvoidanceVector += m_AvoidanceVector * m_VectorMagnitudeFactor;

                m_OperandEnemyBase = null;

                m_OperandEnemyBase = m_EnemyBase.m_NearEnemies[t].GetComponent<EnemyBase>();

                if(m_OperandEnemyBase != null)
                {
                    // Lane percentages are swapped only when both this enemy and the neighbour are
                    // horse units.
                    if(m_OperandEnemyBase.m_EnemySubType == EnemySubType.HorseArcher || m_OperandEnemyBase.m_EnemySubType == EnemySubType.HorseWarrior)
                    {
                        if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseArcher || m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior)
                        {
                            ChangeMyPositionPercentage();
                        }
                    }
                }
            }
        }
    }

    void ChangeMyPositionPercentage()
    {
        // Exact equality works because m_AvoidanceVector was set to exactly left or right just
        // before. For example, a neighbour at 0.2, this enemy at 0.5 and an offset of 0.3 give
        // -0.1.
        if(m_AvoidanceVector == Vector3.left)
        {
            if(m_EnemyBase.m_PositionPercentage >= m_OperandEnemyBase.m_PositionPercentage)
            {
                m_EnemyBase.m_PositionPercentage = m_OperandEnemyBase.m_PositionPercentage - m_AvoidPositionPercentage;

                if(m_EnemyBase.m_PositionPercentage < -1)
                {
                    m_EnemyBase.m_PositionPercentage = -1;
                }
            }
        }
        else if(m_AvoidanceVector == Vector3.right)
        {
            // This mirrors the left case: a neighbour at 0.9 with an offset of 0.3 gives 1.2,
            // which is clamped to 1.
            if (m_EnemyBase.m_PositionPercentage <= m_OperandEnemyBase.m_PositionPercentage)
            {
                m_EnemyBase.m_PositionPercentage = m_OperandEnemyBase.m_PositionPercentage + m_AvoidPositionPercentage;

                if (m_EnemyBase.m_PositionPercentage > 1)
                {
                    m_EnemyBase.m_PositionPercentage = 1f;
                }
            }
        }
    }
}
