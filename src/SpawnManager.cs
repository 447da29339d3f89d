/*
 * Keeps up to two spawn points a fixed number of waypoints ahead of the player, and places
 * tutorial enemies and magic-shield spells on them. Start registers the scene's main components in
 * GlobalVariables, then records the spawn points' starting poses so Reset can restore them. During
 * play, tutorial or start animation, Update checks whether the player has reached a new waypoint
 * that has a single next waypoint. If so, it walks the waypoint graph ahead and moves, shows or
 * hides each spawn point. The lane waypoints found there are kept in m_TempWPs, which
 * WarriorGameType also reads when it spawns enemies.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{

    public GameObject m_SocialManagerPrefab;
    private Transform m_Enemy;
    private EnemyBase m_ActivatedEnemy;

    public GameObject[] m_SpawnPointGameObjects;
    /// <summary>
    /// Poses captured in Start, one per spawn point, and restored by Reset.
    /// </summary>
    private Vector3[] m_SpawnPointStartPositions;
    private Quaternion[] m_SpawnPointStartRotations;

    /// <summary>
    /// Filled from m_SpawnPointGameObjects in Start; index i pairs with m_SpawnPointGameObjects[i]
    /// and m_TempWPs[i].
    /// </summary>
    public Transform[] m_SpawnPointTransforms = new Transform[2];
    public Transform m_SpawnPoint;
    private Vector3 m_SpawnPosition;

    private PlayerController m_PlayerController;

    /// <summary>
    /// Number of waypoint hops walked ahead of the player's current waypoint when placing the spawn
    /// points.
    /// </summary>
    private int m_SpawnPointDistanceFromPlayer = 10;

    /// <summary>
    /// The previous/current pair lets Update reposition the spawn points only once per waypoint
    /// change.
    /// </summary>
    private WayPoint m_PlayerPreviousWP;
    private WayPoint m_PlayerCurrentWP;

    /// <summary>
    /// Waypoints the spawn points sit on after the last walk, one per branch; the second entry is
    /// null when no junction was met on the way.
    /// </summary>
    public WayPoint[] m_TempWPs = new WayPoint[2];
    /// <summary>
    /// Scratch array for advancing both branches together after a junction.
    /// </summary>
    public WayPoint[] m_OperantWPs = new WayPoint[2];
    private Vector3 m_OperantPosition;
    private Quaternion m_OperantRotation;

    public bool m_JunctionForSpawnPoint;

    private Transform m_CreatedSpellTransform;
    private Vector3 m_CreatedSpellPosition;
    /// <summary>
    /// Half-width of the random x offset for a tutorial spell, so it lands between -5 and +5 units
    /// from the spawn point.
    /// </summary>
    private float _CreatedSpellPositionAdjustmentX = 5.0f;

    /// <summary>
    /// Puts each spawn point back at the pose recorded in Start and sets both tracked waypoints to
    /// the player's next waypoint, so no reposition fires until the player moves on.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < m_SpawnPointTransforms.Length; i++)
        {
            m_SpawnPointTransforms[i].position = m_SpawnPointStartPositions[i];
            m_SpawnPointTransforms[i].rotation = m_SpawnPointStartRotations[i];
        }

        m_PlayerCurrentWP = m_PlayerController.m_NextWayPoints[0];
        m_PlayerPreviousWP = m_PlayerController.m_NextWayPoints[0];
    }

    void Start()
    {
        MusicManager.instance.FadeIn(MusicManager.instance.m_InGameMusic);

        // Must run first: it fills GlobalVariables.m_PlayerController, which is read on the next
        // line.
        FindSceneObjectScripts();

        m_PlayerController = GlobalVariables.m_PlayerController;

        // Current and previous start out equal, so Update waits for the first waypoint change
        // before placing the spawn points.
        m_PlayerCurrentWP = m_PlayerController.m_NextWayPoints[0];
        m_PlayerPreviousWP = m_PlayerController.m_NextWayPoints[0];
        
        for (int i = 0; i < m_SpawnPointGameObjects.Length; i++)
        {
            m_SpawnPointTransforms[i] = m_SpawnPointGameObjects[i].transform;
        }

        // Sized for two spawn points, matching the default length of m_SpawnPointTransforms.
        m_SpawnPointStartPositions = new Vector3[2];
        m_SpawnPointStartRotations = new Quaternion[2];

        for (int i = 0; i < m_SpawnPointTransforms.Length; i++)
        {
            m_SpawnPointStartPositions[i] = m_SpawnPointTransforms[i].position;
            m_SpawnPointStartRotations[i] = m_SpawnPointTransforms[i].rotation;
        }
    }

    private void FindSceneObjectScripts()
    {
        GlobalVariables.m_Runner = (Runner)FindObjectOfType(typeof(Runner));
        GlobalVariables.m_PlayerTransform = GlobalVariables.m_Runner.transform;
        GlobalVariables.m_PlayerController = (PlayerController)FindObjectOfType(typeof(PlayerController));
        GlobalVariables.m_TileManager = (TileManager)FindObjectOfType(typeof(TileManager));
        GlobalVariables.m_SpawnManager = this;
        GlobalVariables.m_SpawnManager2 = (SpawnManager2)FindObjectOfType(typeof(SpawnManager2));
        GlobalVariables.m_GameManager = (GameManager)FindObjectOfType(typeof(GameManager));
    }

    private void Update()
    {
        // Spawn points only follow the player in the Continue, StartAnimation and Tutorial states.
        if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue
            && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.StartAnimation
            && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
        {
            return;
        }

        // Set spawn point to appropriate position if player is on the WayPoint.
        if (m_PlayerController.m_NextWayPoints[1] == null)
        {
            // This runs only while the player's waypoint has exactly one next waypoint; while it
            // has two, the tracked pair is left unchanged.
            m_PlayerCurrentWP = m_PlayerController.m_NextWayPoints[0];

            if (m_PlayerCurrentWP != m_PlayerPreviousWP)
            {
                SetSpawnPointToAppropriatePosition();
                m_PlayerPreviousWP = m_PlayerCurrentWP;
            }
        }

        if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial
            || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation)
        {
            return;
        }
    }

    /// <summary>
    /// Tutorial only: takes one idle MagicShield spell from the pool. For each active spawn point
    /// i, it moves the spell there with a random x offset, gives it that point's waypoint, starts
    /// its effect and stores it in slot i. Hidden points leave their slot null; outside the
    /// tutorial, or with no idle spell, null is returned.
    /// </summary>
    public Transform[] SpellSpawn()
    {
        m_CreatedSpellTransform = null;
        m_CreatedSpellTransform = ObjectPool.GetIdleSpell(GlobalVariables.SpellTypes.MagicShield);

        if(m_CreatedSpellTransform != null
            && GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
        {
            Transform[] spawnedSpell = new Transform[2];

            for (int i = 0; i < m_SpawnPointGameObjects.Length; i++)
            {
                if (m_SpawnPointGameObjects[i].activeInHierarchy == true)
                {
                    m_SpawnPoint = m_SpawnPointTransforms[i];
                    m_CreatedSpellPosition = m_SpawnPoint.position;
                    m_CreatedSpellPosition.x += Random.Range(-_CreatedSpellPositionAdjustmentX, _CreatedSpellPositionAdjustmentX);
                    m_CreatedSpellTransform.position = m_CreatedSpellPosition;
                    m_CreatedSpellTransform.GetComponent<SpellBase>().m_WP = m_SpawnPoint.GetComponent<SpawnPoint>().m_WP;
                    m_CreatedSpellTransform.GetComponent<SpellBase>().StartEffect();
                    spawnedSpell[i] = m_CreatedSpellTransform;
                }
            }

            return spawnedSpell;
        }

        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places a pooled enemy at the current spawn point on lane i and returns it, or returns null
    /// if there is no enemy or its setup throws. In the tutorial state it uses spawn point 0 and an
    /// Infantry enemy.
    /// </summary>
    public Transform Spawn(int i)
    {
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
        {
            m_SpawnPoint = m_SpawnPointTransforms[0];
            m_Enemy = ObjectPool.GetIdleEnemy(EnemySubType.Infantry);
        }

        if (m_Enemy == null)
        {
            return null;
        }
        m_Enemy.position = m_SpawnPoint.position;

        m_ActivatedEnemy = m_Enemy.GetComponent<EnemyBase>();
        // Index i selects the lane waypoint found by the last walk ahead.
        m_ActivatedEnemy.NextWPTransform = m_TempWPs[i].transform;

        // The previous waypoint is taken from m_NextWP according to direction: its
        // m_PreviousWayPoint for the default direction, otherwise its first next waypoint.
        if(m_ActivatedEnemy.m_DefaultMovingDirection == true)
        {
            m_ActivatedEnemy.PreviousWPTransform = m_ActivatedEnemy.m_NextWP.m_PreviousWayPoint;
        }

        else
        {
            m_ActivatedEnemy.PreviousWPTransform = m_ActivatedEnemy.m_NextWP.m_NextWayPoints[0];
        }

        // If ground placement or the tile checks throw a UnityException, the error is logged, the
        // enemy goes back to the pool and null is returned.
        try
        {
            m_ActivatedEnemy.SetEnemyPositionOnGround();

            m_ActivatedEnemy.CheckCurrentAndPreviousTiles();
            m_ActivatedEnemy.SetRandomPositionPercentage();
        }

        catch (UnityException e)
        {
            Debug.LogException(e);
            ObjectPool.AddTheEnemyToPool(m_ActivatedEnemy);
            return null;
        }

        return m_Enemy;
    }

    /// <summary>
    /// Walks m_SpawnPointDistanceFromPlayer hops ahead of the player's current waypoint and moves
    /// the spawn points onto what it reaches. With the default of 10, the first step takes the
    /// current waypoint's next waypoints and nine more steps follow. Once a second next waypoint
    /// appears, both branches advance together by their first next waypoint, so the result holds
    /// one waypoint per branch, ten hops ahead.
    /// </summary>
    private void SetSpawnPointToAppropriatePosition()
    {
        m_JunctionForSpawnPoint = false;

        for (int i = 0; i < m_SpawnPointDistanceFromPlayer; i++)
        {
            if (i == 0)
            {
                m_TempWPs = m_PlayerCurrentWP.m_NextWayPointScripts;

                if (m_TempWPs[1] != null)
                {
                    m_JunctionForSpawnPoint = true;
                }
            }

            else if (m_JunctionForSpawnPoint == true)
            {
                m_OperantWPs[0] = m_TempWPs[0].m_NextWayPointScripts[0];
                m_OperantWPs[1] = m_TempWPs[1].m_NextWayPointScripts[0];

                // From here, m_TempWPs and m_OperantWPs refer to one array, which is updated in
                // place on each later step.
                m_TempWPs = m_OperantWPs;
            }

            else if (m_TempWPs[1] == null)
            {
                // No junction yet: follow the single chain, and note a junction as soon as one
                // appears.
                m_TempWPs = m_TempWPs[0].m_NextWayPointScripts;

                if (m_TempWPs[1] != null)
                {
                    m_JunctionForSpawnPoint = true;
                }
            }
        }

        // Each non-null lane waypoint gets its spawn point shown, rotated like the waypoint,
        // placed 5 units above it and linked to it. A null lane hides its spawn point, so
        // SpawnEnemy and SpellSpawn skip it.
        for (int i = 0; i < m_TempWPs.Length; i++)
        {
            if (m_TempWPs[i] != null)
            {
                m_OperantRotation = m_TempWPs[i].transform.rotation;
                m_OperantPosition = m_TempWPs[i].transform.position;
                m_OperantPosition.y += 5.0f;

                m_SpawnPointGameObjects[i].SetActive(true);
                m_SpawnPointTransforms[i].rotation = m_OperantRotation;
                m_SpawnPointTransforms[i].position = m_OperantPosition;
                m_SpawnPointTransforms[i].GetComponent<SpawnPoint>().m_WP = m_TempWPs[i];
            }

            else
            {
                m_SpawnPointGameObjects[i].SetActive(false);
            }
        }
    }
}
