/*
 * Runs one pooled obstacle from activation back to the pool. On enable it fills its child nodes
 * with random pooled obstacles, starts its effects and starts a 30 second lifetime. While the game
 * state is Continue, it pools itself once the player has gone past its waypoint. Pooling sends the
 * children back first, then waits a quarter of the lifetime before handing this obstacle to
 * ObjectPool. Its trigger hurts the player once per activation and kills living enemies; the fire
 * types (VerticalLong, VerticleShort) deal fire damage and mark deaths as by fire.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour
{
    private Transform MY_TRANSFORM;
    public ObstacleTypes m_ObsType;
    public float[] m_ObstaclePositions;
    public WayPoint m_WP;
    private RaycastHit _HitInfo;
    public LayerMask m_TileLayerMask;
    private Vector3 _TempPosition;
    
    private float _LifeTime = 30f;
    private float _RayLength = 500f;
    
    private int _PlayerLayer = 9;
    private int _EnemyLayer = 10;
    private int _EnemyHorseLayer = 11;
    private int _DamageAmount = 15;
    private int _FireDamageAmount = 25;
    private bool _IsApplyDamage;
    private float _ImpactSpeed = 0.8f;

    public bool m_IsChildObject;
    public bool m_HasChild;

    public Transform[] m_ChildObstacleNodes;

    private bool _HasFireObstacle;

    public Obstacle[] m_FirstNodeObstaclesSet;
    public Obstacle[] m_SecondNodeObstaclesSet;
    public Obstacle[] m_ThirtNodeObstaclesSet;

    private int _RandomIndex;
    private Transform _ActivatedObstacleTransform;
    public ParticleSystem[] m_ParticleSystems;
    public SoundFx m_FireSound;

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    
    void OnEnable()
    {
        MY_TRANSFORM = transform;

        // In the main menu no children are spawned and no effects start.
        if ( GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MainMenu )
        {
            if ( m_HasChild )
            {
                GetChildObstacles() ;
            }
           
            if ( m_ParticleSystems != null )
            {
                for ( int i = 0; i < m_ParticleSystems.Length; i++ )
                {
                    m_ParticleSystems[i].Play();
                }

                if (m_ObsType == ObstacleTypes.VerticalLong || m_ObsType  == ObstacleTypes.VerticleShort)
                {
                    m_FireSound.Play();
                }
            }
        }

        // This starts in every state, so an obstacle that nothing else pools returns itself after
        // _LifeTime seconds.
        StartCoroutine(WaitingLifeTime());
    }

    private void GetChildObstacles()
    {
        // Node 0 draws from the first set, node 1 from the second, and every later node from the
        // third.
        for (int i = 0; i < m_ChildObstacleNodes.Length; i++)
        {
           
            Obstacle[] tempArray;
                
            if ( i == 0 )
            {
                tempArray = m_FirstNodeObstaclesSet;
            }
            else if ( i == 1 )
            {
                tempArray = m_SecondNodeObstaclesSet;
            }
            else
            {
                tempArray = m_ThirtNodeObstaclesSet;
            }

            _RandomIndex = Random.Range(0, tempArray.Length);

            // Rerolls while the pick is a fire type and one is already chosen, so a parent gets at
            // most one fire obstacle.
            while ((tempArray[_RandomIndex].m_ObsType == ObstacleTypes.VerticalLong || tempArray[_RandomIndex].m_ObsType == ObstacleTypes.VerticleShort) && _HasFireObstacle)
            {
                _RandomIndex = Random.Range(0, tempArray.Length);
            }
            
            if (tempArray[_RandomIndex].m_ObsType == ObstacleTypes.VerticalLong || tempArray[_RandomIndex].m_ObsType == ObstacleTypes.VerticleShort )
            {
                if ( !_HasFireObstacle )
                {
                    _HasFireObstacle = true;
                }
            }
            
            // The pooled instance is marked as a child so its own Update skips the passed check,
            // and it is snapped to the node's origin and orientation.
            _ActivatedObstacleTransform = ObjectPool.GetIdleObstacle(tempArray[_RandomIndex].m_ObsType);
            _ActivatedObstacleTransform.GetComponent<Obstacle>().m_IsChildObject = true;
            _ActivatedObstacleTransform.parent = m_ChildObstacleNodes[i];
            _ActivatedObstacleTransform.localPosition = Vector3.zero;
            _ActivatedObstacleTransform.localRotation = Quaternion.identity;
           
        }
    }

    private void Update()
    {
        // In these states every obstacle pools itself, wherever it is.
        if ( GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
        {
            SelfPooling();
        }

        if ( GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue )
        {
            return;
        }

        // A single that a multi-obstacle took while being pooled at creation is never placed (m_WP unset) and loses
        // m_IsChildObject in OnDisable; only a placed obstacle can tell whether the player has passed it.
        if ( m_IsChildObject == false && m_WP != null )
        {
            if ( CheckPlayerPassed() )
            {
                SelfPooling() ;
            }
        }
    }

    public void SelfPooling()
    {
        // Children are detached and pooled before the parent's own delayed return.
        if ( m_HasChild )
        {
            SendChildObstaclesToPool() ;
        }
        
        StartCoroutine(WaitForPooling());
    }

    IEnumerator WaitForPooling()
    {
        // With _LifeTime at 30, this waits 7.5 seconds before the obstacle goes back to the pool.
        yield return new WaitForSeconds(_LifeTime * 0.25f);
        
        ObjectPool.AddIdleObstacle(this);
    }

    void SendChildObstaclesToPool()
    {
        for (int i = 0; i < m_ChildObstacleNodes.Length; i++)
        {
            // GetComponentInChildren finds the obstacle that GetChildObstacles parented to the
            // node; an empty node yields null and is skipped.
            Obstacle tempObsct = m_ChildObstacleNodes[i].GetComponentInChildren<Obstacle>();

            if ( tempObsct != null)
            {
                if ( tempObsct.transform != null )
                {
                    if ( tempObsct.transform.parent != null )
                    {
                        // Unparenting takes the child out of this obstacle's hierarchy before each
                        // of them is pooled.
                        tempObsct.transform.parent = null ;
                    }
                }
            }

            if ( tempObsct != null )
            {
                tempObsct.SelfPooling();
            }
        }
    }

    bool CheckPlayerPassed()
    {
        // Same tile: the player has passed when the obstacle's waypoint sorts before the player's
        // previous waypoint, so sorting numbers 3 and 5 give true, while 5 and 5 give false.
        if (m_WP.transform.parent == GlobalVariables.m_PlayerController.m_PreviousWP.parent)
        {
            if (m_WP.m_SortingNumber < GlobalVariables.m_PlayerController.m_PreviousWPScript.m_SortingNumber)
            {
                return true;
            }
        }

        // Different tile: the player has passed only when the obstacle's tile is the one directly
        // before the player's tile; tiles further back return false here.
        if (GlobalVariables.m_PlayerController.m_PreviousWP.parent.GetComponent<Tile>().m_PreviousTileTransform == m_WP.transform.parent)
        {
            return true;
        }

        return false;
    }

    IEnumerator WaitingLifeTime()
    {
        yield return new WaitForSeconds(_LifeTime);
        
        SelfPooling();
    }

    public void SetPositionOnGround()
    {
        // The ray looks up to 500 units straight down, against m_TileLayerMask only; on a miss the
        // out value is default and its collider is null.
        Physics.Raycast(MY_TRANSFORM.position, Vector3.down, out _HitInfo, _RayLength, m_TileLayerMask);

        if ( _HitInfo.collider != null )
        {
            _TempPosition = _HitInfo.point;
            // The obstacle is lifted 0.1 above the hit point and turned to match its waypoint.
            _TempPosition.y = _TempPosition.y + 0.1f ;
            MY_TRANSFORM.position = _TempPosition;
            
            MY_TRANSFORM.rotation = m_WP.transform.rotation;
        }
        else
        {
            // With no tile beneath it, the obstacle goes back to the pool instead of being placed.
            SelfPooling();
        }
    }
    
    public virtual void OnTriggerEnter(Collider col)
    {
        if ( col.gameObject.layer == _PlayerLayer )
        {
            // Only the first player contact in each activation does harm; OnDisable clears the
            // flag.
            if ( _IsApplyDamage == false )
            {
                if (m_ObsType == ObstacleTypes.VerticalLong || m_ObsType == ObstacleTypes.VerticleShort)
                {
                    // A fire obstacle burns an airborne player without knocking them back; a
                    // grounded player is also pushed back.
                    if (GlobalVariables.m_PlayerController.m_IsPlayerGrounded == false)
                    {
                        GlobalVariables.m_Runner.ApplyFireDamage(_FireDamageAmount, MY_TRANSFORM);
                        GameStatistics.DamageTakenFromObstacleFire++;
                        GameStatistics.DamageTakenFromObstacleCount++;
                    }
                    else
                    {
                        GlobalVariables.m_PlayerController.ApplyImpact(Vector3.back, _ImpactSpeed, ImpactType.Spear);
                        GlobalVariables.m_Runner.ApplyFireDamage(_FireDamageAmount, MY_TRANSFORM);
                        GameStatistics.DamageTakenFromObstacleFire++;
                        GameStatistics.DamageTakenFromObstacleCount++;
                    }
                }
                else
                {
                    // Other obstacle types knock the player back and deal _DamageAmount, 15, as
                    // ordinary damage.
                    GlobalVariables.m_PlayerController.ApplyImpact(Vector3.back, _ImpactSpeed, ImpactType.Spear);
                    GlobalVariables.m_Runner.ApplyDamage(_DamageAmount, MY_TRANSFORM);
                }
                _IsApplyDamage = true;
                GlobalVariables.m_IsDamageToHorse = true;
            }
        }
        
        else if ( col.gameObject.layer == _EnemyLayer || col.gameObject.layer == _EnemyHorseLayer )
        {
            // Enemies that are already dead are ignored, so each enemy is killed here only once.
            if ( col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_IsEnemyAlive == true )
            {
                if ( col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_EnemyType == EnemyType.MountedUnit )
                {
                    // For a mounted unit, the horse is flagged dead as well.
                    col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_IsHorseDeath = true;
                }
          
                col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_IsEnemyAlive = false;

                if ( m_ObsType == ObstacleTypes.VerticalLong || m_ObsType == ObstacleTypes.VerticleShort )
                {
                    col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_DeathType = DeathTypes.ByFire;
                }
                else
                {
                    col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_DeathType = DeathTypes.ByTrap;
                }
                
                col.gameObject.GetComponent<TriggerDetectionBase>().m_EnemyBase.m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
            }
        }
    }
    
    void OnDisable()
    {

        // Clearing these lets a reused obstacle hurt the player again, pick a new fire child and
        // act as a standalone obstacle until it is parented.
        _IsApplyDamage = false;
        _HasFireObstacle = false;
        m_IsChildObject = false;

        if ( GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.MainMenu )
        {
            if ( m_ParticleSystems != null )
            {
                for ( int i = 0; i < m_ParticleSystems.Length; i++ )
                {
                    m_ParticleSystems[i].Stop();
                    m_ParticleSystems[i].Clear();
                }
            }
        }
        
        if ( m_FireSound != null )
        {
            m_FireSound.Stop();
        }
        
        // Cancels the lifetime and pooling waits, so a reused obstacle starts a fresh timer in
        // OnEnable.
        StopAllCoroutines();
    }
    
    
    
}
