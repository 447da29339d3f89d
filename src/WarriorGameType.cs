/*
 * Runs the warrior mode. Three coroutines, started by name, repeatedly spawn enemies, spawn
 * powerups and shorten the enemy spawn interval while the component is enabled and the game state
 * is Continue. Each spawn visits every active spawn point of the scene's SpawnManager and rolls a
 * number from 0 to 100. It picks the first entry whose running total of spawn percentages reaches
 * that number, takes that type from ObjectPool and places it at the point. SpawnManager2 supplies
 * the prefab lists and percentage changes before enabling the component; enabling starts the
 * timers and disabling stops them.
 */
using UnityEngine;
using System.Collections;

public class WarriorGameType : GameTypeBase
{

    public GameObject[] _EnableEnemyPrefabs;

    /// <summary>
    /// Seconds between enemy spawns as [min, max]. _EnemySpawnInterval is the live copy that
    /// shrinks over time and is restored from the default by Reset and Resurrect.
    /// </summary>
    private float[] _DefaultEnemySpawnInterval = { 4.0f, 7.0f };
    private float[] _EnemySpawnInterval = { 4.0f, 7.0f };
    private float[] _EnemySpawnPercentages;
    /// <summary>
    /// Each change lowers both bounds by 0.5 s, but only while the lower bound stays at or above 1
    /// s.
    /// </summary>
    private float _EnemySpawnIntervalChangeValue = 0.5f;
    private float _EnemySpawnIntervalLimit = 1;
    /// <summary>
    /// Seconds between interval reductions, drawn from [10, 20].
    /// </summary>
    private float[] _EnemySpawnIntervalChange = { 10.0f, 20.0f };

    public GameObject[] _EnablePowerupPrefabs;

    private float[] _DefaultPowerupSpawnInterval = { 40.0f, 50.0f };
    private float[] _PowerupSpawnInterval = { 40.0f, 50.0f };
    private float[] _PowerupSpawnPercentages;

    private int _SelectedBoostReduceObjectType;
    private int _ObjectIndex;

    public float _EnemySpawnTime;
    public float _EnemySpawnIntervalChangeTime;

    /// <summary>
    /// Lower bound held just before the last Resurrect. While it is nonzero, reductions come every
    /// fixed 7.5 s instead of a random 10 to 20 s, until the live lower bound falls back to it.
    /// </summary>
    private float _LowerLimitWhenResurrect;
    private float _EnemySpawnIntervalChangeTimeAfterResurrect;

    private Transform _SpawnPointTransform;
    private float _RandomEnemyPercentage;
    private int _EnemyIndex;
    private Transform _Enemy;
    private EnemyBase _ActivatedEnemy;

    private float _PowerupSpawnTime;
    private float _RandomPowerupPercentage;
    private float _ActivatedSpellPositionAdjustmentX = 5.0f;
    private Transform _ActivatedPowerup;

    public WarriorGameType()
    {

    }

    /// <summary>
    /// Restores the default enemy and powerup intervals, clears the resurrect limit and restarts
    /// all three timers.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < _DefaultEnemySpawnInterval.Length; i++)
        {
            _EnemySpawnInterval[i] = _DefaultEnemySpawnInterval[i];
            _PowerupSpawnInterval[i] = _DefaultPowerupSpawnInterval[i];
        }

        _LowerLimitWhenResurrect = 0;

        SetEnemySpawnTime();
        SetEnemySpawnIntervalChangeTime();
        SetPowerupSpawnTime();
    }

    public override float SetGameTypeDuration()
    {
        return Random.Range(m_GameTypeDurationInterval[0], m_GameTypeDurationInterval[1]);
    }

    public override void SetEnablePrefabs(GameObject[] enableEnemyPrefabs, GameObject[] enablePowerupPrefabs)
    {
        _EnableEnemyPrefabs = enableEnemyPrefabs;
        // Every enabled prefab gets an equal share; four enemy prefabs give 25 each. Index j
        // stands for EnemySubType j, and likewise SpellTypes j for powerups.
        _EnemySpawnPercentages = new float[_EnableEnemyPrefabs.Length];

        for (int i = 0; i < _EnemySpawnPercentages.Length; i++)
        {
            _EnemySpawnPercentages[i] = 100.0f / _EnemySpawnPercentages.Length;
        }

        _EnablePowerupPrefabs = enablePowerupPrefabs;
        _PowerupSpawnPercentages = new float[_EnablePowerupPrefabs.Length];

        for (int i = 0; i < _PowerupSpawnPercentages.Length; i++)
        {
            _PowerupSpawnPercentages[i] = 100.0f / _PowerupSpawnPercentages.Length;
        }
    }

    public override void SetBoostReduse(bool isBoost)
    {
        SetSpawnPercentage(isBoost);
    }

    public void SetSpawnPercentage(bool isBoost)
    {
        // GlobalVariables supplies which table and which index to change.
        _ObjectIndex = GlobalVariables.m_BoostObjectIndex;

        if (GlobalVariables.m_BoostableObjectType == BoostableObjectTypes.Enemy)
        {
            if (isBoost == true)
            {
                _EnemySpawnPercentages[_ObjectIndex] *= 2.0f;
            }
            else
            {
                _EnemySpawnPercentages[_ObjectIndex] *= 0.5f;
            }

            for (int i = 0; i < _EnemySpawnPercentages.Length; i++)
            {
                if (i != _ObjectIndex)
                {
                    // Example: with four entries at 25, boosting index 1 makes it 50 and each
                    // other entry (100 - 50) / 3 ≈ 16.67; reducing gives 12.5 and 29.17 each. Each
                    // call starts from the current values, so repeated calls compound.
                    _EnemySpawnPercentages[i] = (100 - _EnemySpawnPercentages[_ObjectIndex]) / (_EnemySpawnPercentages.Length - 1);
                }
            }
        }

        else if (GlobalVariables.m_BoostableObjectType == BoostableObjectTypes.Powerup)
        {
            if (isBoost == true)
            {
                _PowerupSpawnPercentages[_ObjectIndex] *= 2.0f;
            }
            else
            {
                _PowerupSpawnPercentages[_ObjectIndex] *= 0.5f;
            }

            for (int i = 0; i < _PowerupSpawnPercentages.Length; i++)
            {
                if (i != _ObjectIndex)
                {
                    _PowerupSpawnPercentages[i] = (100 - _PowerupSpawnPercentages[_ObjectIndex]) / (_PowerupSpawnPercentages.Length - 1);
                }
            }
        }
    }

    /// <summary>
    /// Runs each time SpawnManager2 enables this mode: sets the post-resurrect change time to (10 +
    /// 20) * 0.25 = 7.5 s and restarts all three timers.
    /// </summary>
    public override void OnEnable()
    {
        _EnemySpawnIntervalChangeTimeAfterResurrect = (_EnemySpawnIntervalChange[0] + _EnemySpawnIntervalChange[1]) * 0.25f;

        SetEnemySpawnTime();
        SetEnemySpawnIntervalChangeTime();
        SetPowerupSpawnTime();
    }

    /// <summary>
    /// Stops every timer coroutine when the mode is switched off.
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Remembers the current lower bound, then puts both intervals back to their defaults and
    /// restarts the enemy timers, so difficulty ramps up again at the faster fixed pace.
    /// </summary>
    public void Resurrect()
    {
        _LowerLimitWhenResurrect = _EnemySpawnInterval[0];

        for (int i = 0; i < _DefaultEnemySpawnInterval.Length; i++)
        {
            _EnemySpawnInterval[i] = _DefaultEnemySpawnInterval[i];
            _PowerupSpawnInterval[i] = _DefaultPowerupSpawnInterval[i];
        }

        SetEnemySpawnTime();
        SetEnemySpawnIntervalChangeTime();
    }

    /// <summary>
    /// A new delay is drawn only when enabled and in the Continue or Restart state; otherwise the
    /// previous delay is reused. The wait restarts either way, so the spawn loop keeps going.
    /// StopCoroutine by name only stops coroutines started with the same name string, as here.
    /// </summary>
    private void SetEnemySpawnTime()
    {
        StopCoroutine("WaitingSpawnEnemy");

        if (this.enabled == true && (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart))
        {
            _EnemySpawnTime = Random.Range(_EnemySpawnInterval[0], _EnemySpawnInterval[1]);
        }

        StartCoroutine("WaitingSpawnEnemy");
    }

    public IEnumerator WaitingSpawnEnemy()
    {
        yield return new WaitForSeconds(_EnemySpawnTime);
        SpawnEnemy();
    }

    /// <summary>
    /// Spawns happen only when enabled in Continue, but the next wait is always scheduled.
    /// </summary>
    public void SpawnEnemy()
    {
        if (this.enabled == true && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue)
        {
            for (int i = 0; i < GlobalVariables.m_SpawnManager.m_SpawnPointGameObjects.Length; i++)
            {
                if (GlobalVariables.m_SpawnManager.m_SpawnPointGameObjects[i].activeInHierarchy == true)
                {
                    _SpawnPointTransform = GlobalVariables.m_SpawnManager.m_SpawnPointTransforms[i];

                    _RandomEnemyPercentage = Random.Range(0, 100.0f);

                    for (int j = 0; j < _EnemySpawnPercentages.Length; j++)
                    {
                        float condition = 0;

                        // Running total of percentages 0..j. Example: four entries at 25 and a
                        // roll of 60 give totals 25, 50, 75, so type 2 is chosen.
                        for (int k = j; k >= 0; k--)
                        {
                            condition += _EnemySpawnPercentages[k];
                        }

                        if (_RandomEnemyPercentage <= condition)
                        {
                            GetIdleEnemy((EnemySubType)j);
                            break;
                        }
                    }

                    // Places _Enemy on lane i, using m_TempWPs[i] as its next waypoint.
                    SetEnemyToScene(i);
                }
            }
        }

        SetEnemySpawnTime();
    }

    /// <summary>
    /// Mirrors SpawnManager.Spawn: position at the spawn point, next waypoint from the lane,
    /// previous waypoint by direction, then ground and tile setup. A UnityException sends the enemy
    /// back to the pool.
    /// </summary>
    private void SetEnemyToScene(int i)
    {
        if (_Enemy != null)
        {
            _Enemy.position = _SpawnPointTransform.position;

            _ActivatedEnemy = _Enemy.GetComponent<EnemyBase>();
            _ActivatedEnemy.NextWPTransform = GlobalVariables.m_SpawnManager.m_TempWPs[i].transform;

            if (_ActivatedEnemy.m_DefaultMovingDirection == true)
            {
                _ActivatedEnemy.PreviousWPTransform = _ActivatedEnemy.m_NextWP.m_PreviousWayPoint;
            }
            else
            {
                _ActivatedEnemy.PreviousWPTransform = _ActivatedEnemy.m_NextWP.m_NextWayPoints[0];
            }

            try
            {
                _ActivatedEnemy.SetEnemyPositionOnGround();
                _ActivatedEnemy.CheckCurrentAndPreviousTiles();
                _ActivatedEnemy.SetRandomPositionPercentage();
            }
            catch(UnityException e)
            {
                Debug.LogException(e);
                ObjectPool.AddTheEnemyToPool(_ActivatedEnemy);
            }
        }
    }

    /// <summary>
    /// Tries the requested type, then each other enabled type in turn, wrapping at the enabled
    /// count. Example: with four types and a request for 2, it tries 2, 3, 0, 1, and leaves _Enemy
    /// null after a full loop with no idle enemy.
    /// </summary>
    private void GetIdleEnemy(EnemySubType enemyType)
    {
        _EnemyIndex = (byte)enemyType;
        _Enemy = null;
        _Enemy = ObjectPool.GetIdleEnemy(enemyType);

        while (_Enemy == null)
        {
            _EnemyIndex++;
            _EnemyIndex = _EnemyIndex % _EnableEnemyPrefabs.Length;

            if (_EnemyIndex == (byte)enemyType)
            {
                break;
            }

            _Enemy = ObjectPool.GetIdleEnemy((EnemySubType)_EnemyIndex);
        }
    }

    /// <summary>
    /// Uses the fixed 7.5 s while a resurrect limit is set, otherwise a random 10 to 20 s.
    /// </summary>
    private void SetEnemySpawnIntervalChangeTime()
    {
        StopCoroutine("WaitingEnemySpawnIntevalChange");

        if (_LowerLimitWhenResurrect != 0)
        {
            _EnemySpawnIntervalChangeTime = _EnemySpawnIntervalChangeTimeAfterResurrect;
        }
        else
        {
            _EnemySpawnIntervalChangeTime = Random.Range(_EnemySpawnIntervalChange[0], _EnemySpawnIntervalChange[1]);
        }

        StartCoroutine("WaitingEnemySpawnIntevalChange");
    }

    private IEnumerator WaitingEnemySpawnIntevalChange()
    {
        yield return new WaitForSeconds(_EnemySpawnIntervalChangeTime);
        ChangeEnemySpawnInterval();
    }

    /// <summary>
    /// Example: from the default [4, 7], six reductions reach [1, 4]; the next would take the lower
    /// bound to 0.5, below the limit of 1, so the interval stops there.
    /// </summary>
    private void ChangeEnemySpawnInterval()
    {
        if (this.enabled == true && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue)
        {
            if (_EnemySpawnInterval[0] - _EnemySpawnIntervalChangeValue >= _EnemySpawnIntervalLimit)
            {
                _EnemySpawnInterval[0] -= _EnemySpawnIntervalChangeValue;
                _EnemySpawnInterval[1] -= _EnemySpawnIntervalChangeValue;
            }
        }

        // Once the interval has shrunk back to the pre-resurrect bound, random change times
        // resume.
        if (_EnemySpawnInterval[0] <= _LowerLimitWhenResurrect)
        {
            _LowerLimitWhenResurrect = 0;
        }

        SetEnemySpawnIntervalChangeTime();
    }

    /// <summary>
    /// Drawn from [40, 50] s; unlike the enemy delay, it is drawn in any state.
    /// </summary>
    private void SetPowerupSpawnTime()
    {
        StopCoroutine("WaitingSpawnPowerup");

        _PowerupSpawnTime = Random.Range(_PowerupSpawnInterval[0], _PowerupSpawnInterval[1]);

        StartCoroutine("WaitingSpawnPowerup");
    }

    private IEnumerator WaitingSpawnPowerup()
    {
        yield return new WaitForSeconds(_PowerupSpawnTime);
        SpawnSpell();
    }

    /// <summary>
    /// Same weighted pick as SpawnEnemy, over the powerup table, for each active spawn point; the
    /// next wait is scheduled in any case.
    /// </summary>
    private void SpawnSpell()
    {
        if (this.enabled == true && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue)
        {
            for (int i = 0; i < GlobalVariables.m_SpawnManager.m_SpawnPointGameObjects.Length; i++)
            {
                if (GlobalVariables.m_SpawnManager.m_SpawnPointGameObjects[i].activeInHierarchy == true)
                {
                    _SpawnPointTransform = GlobalVariables.m_SpawnManager.m_SpawnPointTransforms[i];

                    _RandomPowerupPercentage = Random.Range(0, 100.0f);

                    for (int j = 0; j < _PowerupSpawnPercentages.Length; j++)
                    {
                        float condition = 0;

                        for (int k = j; k >= 0; k--)
                        {
                            condition += _PowerupSpawnPercentages[k];
                        }

                        if (_RandomPowerupPercentage <= condition)
                        {
                            _ActivatedPowerup = ObjectPool.GetIdleSpell((GlobalVariables.SpellTypes)j);
                            break;
                        }
                    }

                    SetPowerupToScene();
                }
            }
        }

        SetPowerupSpawnTime();
    }

    /// <summary>
    /// Shifts x by up to 5 units either way and gives the spell the spawn point's waypoint before
    /// starting its effect.
    /// </summary>
    private void SetPowerupToScene()
    {
        if (_ActivatedPowerup != null)
        {
            Vector3 position = _SpawnPointTransform.position;
            position.x += Random.Range(-_ActivatedSpellPositionAdjustmentX, _ActivatedSpellPositionAdjustmentX);

            _ActivatedPowerup.position = position;
            _ActivatedPowerup.GetComponent<SpellBase>().m_WP = _SpawnPointTransform.GetComponent<SpawnPoint>().m_WP;
            _ActivatedPowerup.GetComponent<SpellBase>().StartEffect();
        }
    }
}
