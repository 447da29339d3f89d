/*
 * Drives obstacle spawning for a runner mode through two self-rescheduling coroutine loops, both
 * started from OnEnable. The first waits a random time, places a pooled obstacle at every active
 * spawn point, and then schedules itself again. The second waits a longer random time and moves
 * the spawn window half a second earlier, down to a floor. Both loops act only while the component
 * is enabled and the state is Continue, but they keep rescheduling in other states. Disabling the
 * component stops every coroutine, and Reset restores the default window.
 */
using UnityEngine;
using System.Collections;

public class RunnerGameType : GameTypeBase
{
    public float _ObstacleSpawnTime;
    public float _ObstacleSpawnIntervalChangeTime;
    public ObstacleTypes[] m_ObstacleTypes;
    private Transform _ActivatedObstacleTransform;
    private Obstacle _Obstacle;

    private int _PositionIndex;
    private int _RandomIndex;
    private int _FirstRandomIndex;
    private float _RoadWidth;

    /// <summary>
    /// The spawn window is given as [min, max] in seconds. Reset copies it element by element, so
    /// the default and working arrays must have the same length.
    /// </summary>
    private float[] _DefaultObstacleSpawnInterval = new float[] { 3.0f, 3.5f};
    private float[] _ObstacleSpawnInterval = new float[] { 3.0f, 3.5f };
    private float _ObstacleSpawnIntervalChangeValue = 0.5f;
    /// <summary>
    /// With a step of 0.5 and a limit of 1.5, the window goes 3.0–3.5 → 2.5–3.0 → 2.0–2.5 → 1.5–2.0
    /// and then stops, because 1.5 − 0.5 falls below the limit.
    /// </summary>
    private float _ObstacleSpawnIntervalChangeLimit = 1.5f;
    private float[] _ObstacleSpawnIntervalChange = new float[] { 10.0f, 15.0f };

    public void Reset()
    {
        for (int i = 0; i < _ObstacleSpawnInterval.Length; i++)
        {
            _ObstacleSpawnInterval[i] = _DefaultObstacleSpawnInterval[i];
        }
    }

    public override float SetGameTypeDuration()
    {
        // Needs at least two elements in m_GameTypeDurationInterval.
        return Random.Range(m_GameTypeDurationInterval[0], m_GameTypeDurationInterval[1]);
    }

    public override void OnEnable()
    {
        SetSpawnTime();
        SetSpawnIntervalChangeTime();
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    void SetSpawnTime()
    {
        // Outside Continue the previous wait time is reused, so the loop keeps polling at the last
        // interval until play resumes.
        if (enabled && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue)
        {
            _ObstacleSpawnTime = Random.Range(_ObstacleSpawnInterval[0], _ObstacleSpawnInterval[1]);
        }

        StartCoroutine(WaitingSpawn());
    }

    IEnumerator WaitingSpawn()
    {
        yield return new WaitForSeconds(_ObstacleSpawnTime);

        Spawn();
    }

    private void Spawn()
    {

        if (enabled && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue)
        {
            for (int i = 0; i < GlobalVariables.m_SpawnManager.m_SpawnPointGameObjects.Length; i++)
            {
                if (GlobalVariables.m_SpawnManager.m_SpawnPointGameObjects[i].activeInHierarchy)
                {
                    // A random obstacle type is tried first. If its pool has no idle object, the
                    // search steps through the following types cyclically until it comes back to
                    // the start; with 4 types starting at 2, it tries 2, 3, 0 and then 1.
                    _RandomIndex = Random.Range(0, m_ObstacleTypes.Length);
                    _FirstRandomIndex = _RandomIndex;
                    _ActivatedObstacleTransform = ObjectPool.GetIdleObstacle(m_ObstacleTypes[_RandomIndex]);

                    while(_ActivatedObstacleTransform== null)
                    {
                        _RandomIndex++;
                        _RandomIndex %= m_ObstacleTypes.Length;
                        if(_RandomIndex == _FirstRandomIndex)
                        {
                            break;
                        }

                        _ActivatedObstacleTransform = ObjectPool.GetIdleObstacle(m_ObstacleTypes[_RandomIndex]);
                    }

                    if (_ActivatedObstacleTransform == null)
                    {
                        // When every pool is empty, breaking here skips the remaining spawn
                        // points but still reaches SetSpawnTime, so the spawn loop continues.
                        break;
                    }
                    
                    _Obstacle = _ActivatedObstacleTransform.GetComponent<Obstacle>();

                    _ActivatedObstacleTransform.position = GlobalVariables.m_SpawnManager.m_SpawnPointTransforms[i].position;


                    // Each position offset is a fraction of the road width, applied along the
                    // obstacle's right axis; an offset of 0.25 on a 4-unit road moves the obstacle
                    // 1 unit sideways.
                    _RoadWidth = GlobalVariables.m_SpawnManager.m_SpawnPointTransforms[i].GetComponent<SpawnPoint>().m_WP.m_RoadWith;
                    _PositionIndex = Random.Range(0, _Obstacle.m_ObstaclePositions.Length);
                    _ActivatedObstacleTransform.position = _ActivatedObstacleTransform.position + _ActivatedObstacleTransform.right * (_Obstacle.m_ObstaclePositions[_PositionIndex] * _RoadWidth);
                    _Obstacle.m_WP = GlobalVariables.m_SpawnManager.m_SpawnPointTransforms[i].GetComponent<SpawnPoint>().m_WP;
                    _Obstacle.SetPositionOnGround();

                }
            }
        }
        SetSpawnTime();
    }
    
    private void SetSpawnIntervalChangeTime()
    {
        if (enabled && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue)
        {
            _ObstacleSpawnIntervalChangeTime = Random.Range(_ObstacleSpawnIntervalChange[0], _ObstacleSpawnIntervalChange[1]);
        }

        StartCoroutine(WaitingSpawnIntervalChange());
    }

    IEnumerator WaitingSpawnIntervalChange()
    {
        yield return new WaitForSeconds(_ObstacleSpawnIntervalChangeTime);

        ChangeSpawnInterval();
    }

    private void ChangeSpawnInterval()
    {
        // Only the lower bound is tested against the limit. Both ends drop by the same step, so
        // the width of the window never changes.
        if (enabled && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue
            && (_ObstacleSpawnInterval[0] - _ObstacleSpawnIntervalChangeValue >= _ObstacleSpawnIntervalChangeLimit))
        {
            _ObstacleSpawnInterval[0] -= _ObstacleSpawnIntervalChangeValue;
            _ObstacleSpawnInterval[1] -= _ObstacleSpawnIntervalChangeValue;
        }
        SetSpawnIntervalChangeTime();
    }
}
