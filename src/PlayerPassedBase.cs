/*
 * Handles an enemy after the player has passed it. It slows the enemy from its current speed to
 * zero over a fixed time, then waits the enemy's pooling time and returns it to the object pool.
 * Counters and flags are reset before pooling so that a reused enemy can go through this state
 * again.
 */
using UnityEngine;

public class PlayerPassedBase : MonoBehaviour
{
    #region Variables

    public bool m_IsActive;

    public MoveBase m_MoveBase;
    public EnemyBase m_EnemyBase;
    private float m_ElapsedTime;
    private float m_SpeedElapsedTime;
    private float m_SpeedElapsedTimeFactor = 0.2f;
    private bool m_IsStartSpeedReduce;
    private float m_Speed;

    public Transform MY_TRANSFORM;

    #endregion

    public virtual void Start()
    {
        MY_TRANSFORM = transform;
        m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
        m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
    }

    public virtual void Enter()
    {
        // A pass counts as a miss only for enemies that went through attack preparation.
        if (m_EnemyBase.m_HasHeGoneAttackPreparationState)
        {
            GameStatistics.MissCount++;
        }

        m_EnemyBase.m_HasHeGonePlayerPassedState = true;

        m_IsStartSpeedReduce = true;
        // Snapshot of the speed at entry, used as the lerp start so the slowdown runs linearly
        // from it.
        m_Speed = m_EnemyBase.m_MoveSpeed;
    }

    public virtual void Execute()
    {
        if (!m_EnemyBase.m_IsStartPooling)
        {
            if (m_IsStartSpeedReduce)
            {
                // With a factor of 0.2, t reaches 1 after about 5 s; at 60 fps each frame adds
                // about 0.0033. Lerp clamps t, so the speed stops at 0.
                m_SpeedElapsedTime += Time.deltaTime * m_SpeedElapsedTimeFactor;
                m_EnemyBase.m_MoveSpeed = Mathf.Lerp(m_Speed, 0, m_SpeedElapsedTime);
                MY_TRANSFORM.Translate(Vector3.forward * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_MoveSpeed);
            }
        }

        if (!m_EnemyBase.m_IsStartPooling)
        {
            if (m_SpeedElapsedTime >= 1)
            {
                // The flag lives on EnemyBase. Once it is set, the slowdown and movement stop and
                // the pooling timer starts.
                m_EnemyBase.m_IsStartPooling = true;
            }
        }

        if (m_EnemyBase.m_IsStartPooling)
        {
            m_ElapsedTime += Time.deltaTime;
            // For example, with an m_PoolingTime of 2, the enemy is pooled about 7 s after entry:
            // 5 s of slowing plus 2 s of waiting.
            if (m_ElapsedTime >= m_EnemyBase.m_PoolingTime)
            {
                // Everything is reset before pooling so that a reused enemy starts this state from
                // zero.
                m_MoveBase.m_IsRoadLimitSetted = false;
                m_EnemyBase.m_IsStartPooling = false;
                m_IsStartSpeedReduce = false;
                m_ElapsedTime = 0;
                m_SpeedElapsedTime = 0;

                ObjectPool.AddTheEnemyToPool(m_EnemyBase);
            }
        }
    }

    public virtual void Exit()
    {
    }
}
