/*
 * Keeps inactive, reusable scene objects in one hash set per kind, so gameplay and menu code can
 * take an object out and put it back instead of creating and destroying it. Every pool field
 * starts as null, so each Initialize method has to run before the Get or Add methods for its
 * group. A Get method removes any one element, activates it and returns its Transform, or returns
 * null when the set is empty; the matching Add method resets the object, deactivates it and stores
 * it. Tiles, obstacles, enemies and spells are grouped by an enum value used as an array index.
 * Fireballs, traps, fires and freeze storms are also listed in public active sets while they are
 * in use.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ObjectPool 
{
    // Tile Pools
    private static HashSet<Tile> _StartPool;
    private static HashSet<Tile> _Forest1Pool;
    private static HashSet<Tile> _Forest2Pool;
    private static HashSet<Tile> _Forest3Pool;
    private static HashSet<Tile> _Forest4Pool;
    private static HashSet<Tile> _ForestCliffPool;
    private static HashSet<Tile> _CliffForestPool;
    private static HashSet<Tile> _Cliff1Pool;
    private static HashSet<Tile> _Cliff2Pool;
    private static HashSet<Tile> _Cliff3Pool;
    private static HashSet<Tile> _Cliff4Pool;
    private static HashSet<Tile> _CliffVillagePool;
    private static HashSet<Tile> _VillageCliffPool;
    private static HashSet<Tile> _Village1Pool;
    private static HashSet<Tile> _Village2Pool;
    private static HashSet<Tile> _Village3Pool;
    private static HashSet<Tile> _Village4Pool;
    private static HashSet<Tile> _VillageForestPool;
    private static HashSet<Tile> _ForestVillagePool;
    
    /// <summary>
    /// Indexed by the integer value of a TileTypes member. InitializeTilePools sizes it to the
    /// number of enum names, so every member has a slot only if the enum's values run from zero
    /// with no gaps.
    /// </summary>
    public static HashSet<Tile>[] m_Tiles;
    /// <summary>
    /// Scratch reference that each tile Get or Add call overwrites; it carries nothing from one
    /// call to the next.
    /// </summary>
    private static HashSet<Tile> m_CurrentTileSet;

    // Enemy Pools
    public static Vector3 _EnemyPoolPosition;
    
    /// <summary>
    /// Scratch array that each enemy Add call refills with the SoundManager components it finds
    /// under that enemy.
    /// </summary>
    private static SoundManager[] _EnemySoundManagers;

    private static HashSet<EnemyBase> m_InfantryPool;
    private static HashSet<EnemyBase> m_ArcherPool;
    private static HashSet<EnemyBase> m_HorsemanPool;
    private static HashSet<EnemyBase> m_HorseArcherPool;
    private static HashSet<EnemyBase> m_MagePool;
    private static HashSet<EnemyBase> m_TrapperPool;
    private static HashSet<EnemyBase> m_HorseWarriorPool;
    /// <summary>
    /// Indexed by the integer value of an EnemySubType member, with seven slots; any subtype whose
    /// value falls outside 0 to 6 throws IndexOutOfRangeException.
    /// </summary>
    public static HashSet<EnemyBase>[] m_Enemies;
    /// <summary>
    /// Scratch reference, overwritten by each enemy Get or Add call.
    /// </summary>
    private static HashSet<EnemyBase> m_CurrentEnemySet;

    // Other Enemy Pools
    private static HashSet<FireBall> m_FireBallPool;
    /// <summary>
    /// Fireballs handed out by GetIdleFireBall and not yet returned through AddIdleFireBall.
    /// </summary>
    public static HashSet<FireBall> m_ActiveFireBalls;

    // Trap Pool
    private static Vector3 _TrapPoolPosition;
    private static HashSet<Trap> m_TrapPool;
    /// <summary>
    /// Traps handed out by GetIdleTrap and not yet returned through AddIdleTrap.
    /// </summary>
    public static HashSet<Trap> m_ActiveTraps;

    // Fire Effect Pool
    private static HashSet<Fire> m_FirePool;
    /// <summary>
    /// Fires handed out by GetIdleFire and not yet returned through AddIdleFire.
    /// </summary>
    public static HashSet<Fire> m_ActiveFires;
    
    // FreezeStorm Effect Pool
    private static HashSet<FreezeStorm> m_FreezeStormPool;
    /// <summary>
    /// Freeze storms handed out by GetIdleFreezeStorm and not yet returned through
    /// AddIdleFreezeStorm.
    /// </summary>
    public static HashSet<FreezeStorm> m_ActiveFreezeStorm;

    // Spells
    private static HashSet<SpellBase> m_MagicShieldSPool;
    private static HashSet<SpellBase> m_HealingPool;
    private static HashSet<SpellBase> m_FearPool;
    private static HashSet<SpellBase> m_FreezePoll;
    private static HashSet<SpellBase> m_BurningHorsemanPool;
    /// <summary>
    /// Indexed by the integer value of a GlobalVariables.SpellTypes member, with five slots filled
    /// in InitializeSpellPools.
    /// </summary>
    private static HashSet<SpellBase>[] m_Spells;
    private static HashSet<SpellBase> m_CurrentSpellSet;

    // Blood Emitters
    
    private static HashSet<Transform> m_RiderBloodEmitterPool;
    private static HashSet<Transform> m_BloodEmitterPool;
    private static HashSet<Transform> _HeadBloodEmitterPool;

    // Blood Decals
    private static HashSet<BloodDecalSphere> m_BloodDecalSphere1Pool;
    private static HashSet<BloodDecalSphere> m_BloodDecalSphere2Pool;
    private static HashSet<BloodDecal> m_BloodDecal1Pool;
    private static HashSet<BloodDecal> m_BloodDecal2Pool;

    // Arrow Trails
    private static HashSet<WeaponTrail> m_ArrowTrailPool;

    // Spear
    private static HashSet<FixedTimeArrow> m_SpearPool;

    // Arrow Pool
    private static HashSet<Arrow> m_ArrowPool;

    // LAND OBSTACLES

    private static Vector3 _ObstaclePoolPosition;

    // LAND OBSTACLES POOL VARIABLES ==> START

    private static HashSet<Obstacle> _ObstacleHorizontalLong1Pool;
    private static HashSet<Obstacle> _ObstacleHorizontalLong2Pool;
    private static HashSet<Obstacle> _ObstacleHorizontalShort1Pool;
    private static HashSet<Obstacle> _ObstacleHorizontalShort2Pool;

    private static HashSet<Obstacle> _ObstacleVerticalLongPool;
    private static HashSet<Obstacle> _ObstacleVerticalShortPool;

    private static HashSet<Obstacle> _ObstacleLongShortPool;
    private static HashSet<Obstacle> _ObstacleShortLongPool;

    private static HashSet<Obstacle> _ObstacleShortShortShort;
    // LAND OBSTACLES POOL VARIABLES ==> END

    private static HashSet<Obstacle>[] _Obstacles;
    /// <summary>
    /// Scratch reference for obstacle calls; _Obstacles above is indexed by an ObstacleTypes value
    /// and has nine slots.
    /// </summary>
    private static HashSet<Obstacle> _CurrentObstacleSet;

    // MAIN MENU
    private static HashSet<MarketTab> _MarketTabPool;
    private static HashSet<MarketItem> _MarketItemPool;
    private static HashSet<CharacterTab> _CharacterTabPool;

    private static HashSet<SpellItem> _SpellItemPool;

    private static HashSet<Explosion> _ExplosionPool;

    

    /// <summary>
    /// Must run before GetIdleObstacle or AddIdleObstacle, because both index _Obstacles. Calling
    /// it again swaps in empty sets, and obstacles pooled before that can no longer be reached
    /// through the pool.
    /// </summary>
    public static void InitializeObstaclePools()
    {
        // INITIALIZE LAND OBSTACLE POOLS ==> START
        _ObstaclePoolPosition = new Vector3(5000, 5000, 5000);

        _ObstacleHorizontalLong1Pool = new HashSet<Obstacle>();
        _ObstacleHorizontalLong2Pool = new HashSet<Obstacle>();
        _ObstacleHorizontalShort1Pool = new HashSet<Obstacle>();
        _ObstacleHorizontalShort2Pool = new HashSet<Obstacle>();

        _ObstacleVerticalLongPool = new HashSet<Obstacle>();
        _ObstacleVerticalShortPool = new HashSet<Obstacle>();

        _ObstacleLongShortPool = new HashSet<Obstacle>();
        _ObstacleShortLongPool = new HashSet<Obstacle>();

        _ObstacleShortShortShort = new HashSet<Obstacle>();

        // Nine slots, one for each ObstacleTypes value assigned below. A type whose value falls
        // outside 0 to 8 makes both obstacle methods throw IndexOutOfRangeException.
        _Obstacles = new HashSet<Obstacle>[9];

        _Obstacles[(int)(ObstacleTypes.HorizontalLong1)] = _ObstacleHorizontalLong1Pool;
        _Obstacles[(int)(ObstacleTypes.HorizontalLong2)] = _ObstacleHorizontalLong2Pool;
        _Obstacles[(int)(ObstacleTypes.HorizontalShort1)] = _ObstacleHorizontalShort1Pool;
        _Obstacles[(int)(ObstacleTypes.HorizontalShort2)] = _ObstacleHorizontalShort2Pool;

        _Obstacles[(int)(ObstacleTypes.VerticalLong)] = _ObstacleVerticalLongPool;
        _Obstacles[(int)(ObstacleTypes.VerticleShort)] = _ObstacleVerticalShortPool;

        _Obstacles[(int)(ObstacleTypes.LongShort)] = _ObstacleLongShortPool;
        _Obstacles[(int)(ObstacleTypes.ShortLong)] = _ObstacleShortLongPool;

        _Obstacles[(int)(ObstacleTypes.ShortShortShort)] = _ObstacleShortShortShort;
        // INITIALIZE LAND OBSTACLE POOLS ==> END

    }
    
    /// <summary>
    /// Calling this again replaces every enemy set with an empty one, so enemies pooled before that
    /// can no longer be reached through the pool.
    /// </summary>
    public static void InitializeEnemyPools()
    {
        _EnemyPoolPosition = new Vector3(5000, 5000, 5000);

        m_InfantryPool = new HashSet<EnemyBase>();
        m_ArcherPool = new HashSet<EnemyBase>();
        m_HorsemanPool = new HashSet<EnemyBase>();
        m_HorseArcherPool = new HashSet<EnemyBase>();
        m_MagePool = new HashSet<EnemyBase>();
        m_TrapperPool = new HashSet<EnemyBase>();
        m_HorseWarriorPool = new HashSet<EnemyBase>();

        // The slots are filled in a different order than the fields are declared. That is
        // harmless, because each assignment takes its index from the enum value.
        m_Enemies = new HashSet<EnemyBase>[7];

        m_Enemies[(int)(EnemySubType.Infantry)] = m_InfantryPool;
        m_Enemies[(int)(EnemySubType.Archer)] = m_ArcherPool;
        m_Enemies[(int)(EnemySubType.Trapper)] = m_TrapperPool;
        m_Enemies[(int)(EnemySubType.Horseman)] = m_HorsemanPool;
        m_Enemies[(int)(EnemySubType.HorseArcher)] = m_HorseArcherPool; 
        m_Enemies[(int)(EnemySubType.Mage)] = m_MagePool;
        m_Enemies[(int)(EnemySubType.HorseWarrior)] = m_HorseWarriorPool;
    }

    public static void InitializeSpellPools()
    {
        m_MagicShieldSPool = new HashSet<SpellBase>();
        m_HealingPool = new HashSet<SpellBase>();
        m_FearPool = new HashSet<SpellBase>();
        m_FreezePoll = new HashSet<SpellBase>();
        m_BurningHorsemanPool = new HashSet<SpellBase>();

        // Five slots keyed by the integer value of a GlobalVariables.SpellTypes member. An
        // unassigned slot would stay null.
        m_Spells = new HashSet<SpellBase>[5];

        m_Spells[(int)(GlobalVariables.SpellTypes.MagicShield)] = m_MagicShieldSPool;
        m_Spells[(int)(GlobalVariables.SpellTypes.Healing)] = m_HealingPool;
        m_Spells[(int)(GlobalVariables.SpellTypes.FireMass)] = m_FearPool;
        m_Spells[(int)(GlobalVariables.SpellTypes.Freeze)] = m_FreezePoll;
        m_Spells[(int)(GlobalVariables.SpellTypes.LightningHorseman)] = m_BurningHorsemanPool;
    }

    

    public static void InitializeTilePools()
    {
        _StartPool = new HashSet<Tile>();
        _Forest1Pool = new HashSet<Tile>();
        _Forest2Pool = new HashSet<Tile>();
        _Forest3Pool = new HashSet<Tile>();
        _Forest4Pool = new HashSet<Tile>();
        _ForestCliffPool = new HashSet<Tile>();
        _CliffForestPool = new HashSet<Tile>();
        _Cliff1Pool = new HashSet<Tile>();
        _Cliff2Pool = new HashSet<Tile>();
        _Cliff3Pool = new HashSet<Tile>();
        _Cliff4Pool = new HashSet<Tile>();
        _CliffVillagePool = new HashSet<Tile>();
        _VillageCliffPool = new HashSet<Tile>();
        _Village1Pool = new HashSet<Tile>();
        _Village2Pool = new HashSet<Tile>();
        _Village3Pool = new HashSet<Tile>();
        _Village4Pool = new HashSet<Tile>();
        _VillageForestPool = new HashSet<Tile>();
        _ForestVillagePool = new HashSet<Tile>();

        // The length comes from the number of enum names, so a new TileTypes member gets a slot
        // automatically. That slot stays null until a set is assigned below, and GetIdleTile or
        // AddIdleTile for that type would then throw NullReferenceException.
        m_Tiles = new HashSet<Tile>[System.Enum.GetNames(typeof(TileTypes)).Length];

        m_Tiles[(int)(TileTypes.StartTile)] = _StartPool;
        m_Tiles[(int)(TileTypes.Forest1)] = _Forest1Pool;
        m_Tiles[(int)(TileTypes.Forest2)] = _Forest2Pool;
        m_Tiles[(int)(TileTypes.Forest3)] = _Forest3Pool;
        m_Tiles[(int)(TileTypes.Forest4)] = _Forest4Pool;
        m_Tiles[(int)(TileTypes.ForestCliff)] = _ForestCliffPool;
        m_Tiles[(int)(TileTypes.CliffForest)] = _CliffForestPool;
        m_Tiles[(int)(TileTypes.Cliff1)] = _Cliff1Pool;
        m_Tiles[(int)(TileTypes.Cliff2)] = _Cliff2Pool;
        m_Tiles[(int)(TileTypes.Cliff3)] = _Cliff3Pool;
        m_Tiles[(int)(TileTypes.Cliff4)] = _Cliff4Pool;
        m_Tiles[(int)(TileTypes.CliffVillage)] = _CliffVillagePool;
        m_Tiles[(int)(TileTypes.VillageCliff)] = _VillageCliffPool;
        m_Tiles[(int)(TileTypes.Village1)] = _Village1Pool;
        m_Tiles[(int)(TileTypes.Village2)] = _Village2Pool;
        m_Tiles[(int)(TileTypes.Village3)] = _Village3Pool;
        m_Tiles[(int)(TileTypes.Village4)] = _Village4Pool;
        m_Tiles[(int)(TileTypes.VillageForest)] = _VillageForestPool;
        m_Tiles[(int)(TileTypes.ForestVillage)] = _ForestVillagePool;
    }

    /// <summary>
    /// Creates the pools that have no enum key. Fireballs, traps, fires and freeze storms each get
    /// a second set that lists the objects in use.
    /// </summary>
    public static void InitializeOtherPools()
    {
        // Blood Emitters
        
        m_RiderBloodEmitterPool = new HashSet<Transform>();
        m_BloodEmitterPool = new HashSet<Transform>();
        _HeadBloodEmitterPool = new HashSet<Transform>();

        // Blood Decal Sphere Pool
        m_BloodDecalSphere1Pool = new HashSet<BloodDecalSphere>();
        m_BloodDecal1Pool = new HashSet<BloodDecal>();
        m_BloodDecalSphere2Pool = new HashSet<BloodDecalSphere>();
        m_BloodDecal2Pool = new HashSet<BloodDecal>();

        // Arrow Trail
        m_ArrowTrailPool = new HashSet<WeaponTrail>();

        // Spear
        m_SpearPool = new HashSet<FixedTimeArrow>();

        // Arrows
        m_ArrowPool = new HashSet<Arrow>();

        // Fireballs
        m_FireBallPool = new HashSet<FireBall>();
        m_ActiveFireBalls = new HashSet<FireBall>();

        // Traps are parked at the same coordinates as enemies and obstacles, but the position is
        // kept in a field of its own.
        _TrapPoolPosition = new Vector3(5000, 5000, 5000);
         // Traps
        m_TrapPool = new HashSet<Trap>();
        m_ActiveTraps = new HashSet<Trap>();

        // Flames
        m_FirePool = new HashSet<Fire>();
        m_ActiveFires = new HashSet<Fire>();
        
        m_FreezeStormPool = new HashSet<FreezeStorm>();
        m_ActiveFreezeStorm = new HashSet<FreezeStorm>();

        // Exposion Effect
        _ExplosionPool = new HashSet<Explosion>();
    }

    /// <summary>
    /// Pools for menu entries. Each entry is unparented when returned, so it has to be parented
    /// again after it is fetched.
    /// </summary>
    public static void InitializeMainMenuPools()
    {
        _MarketTabPool = new HashSet<MarketTab>();
        _MarketItemPool = new HashSet<MarketItem>();
        _CharacterTabPool = new HashSet<CharacterTab>();
        _SpellItemPool = new HashSet<SpellItem>();
    }
    
    /// <summary>
    /// Takes whichever obstacle the set enumerates first. HashSet order is unspecified, so no
    /// particular instance is guaranteed. Returns null when that type's pool is empty, so the
    /// caller has to handle a null result.
    /// </summary>
    public static Transform GetIdleObstacle(ObstacleTypes type)
    {
        _CurrentObstacleSet = _Obstacles[(int)(type)];
        if (_CurrentObstacleSet.Count > 0)
        {
            // Removing from the set while its foreach enumerator is live works only because the
            // method returns before the enumerator moves on; another MoveNext after Remove would
            // throw InvalidOperationException. Every Get method in this class relies on the same
            // early return.
            foreach (Obstacle obstacle in _CurrentObstacleSet)
            {
                _CurrentObstacleSet.Remove(obstacle);
                obstacle.gameObject.SetActive(true);
                return obstacle.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// The pool is chosen from the obstacle's own m_ObsType. An obstacle whose m_ObsType differs
    /// from the type it was fetched with ends up in the other type's pool. Adding an obstacle that
    /// is already pooled does nothing, because HashSet ignores duplicates.
    /// </summary>
    public static void AddIdleObstacle(Obstacle obs)
    {
        // The obstacle is parked far away and then deactivated, so it keeps that position until it
        // is fetched and placed again.
        obs.transform.position = _ObstaclePoolPosition;
        obs.gameObject.SetActive(false);
        _CurrentObstacleSet = _Obstacles[(int)(obs.m_ObsType)];
        _CurrentObstacleSet.Add(obs);
    }

    /// <summary>
    /// AddIdleTile does not move tiles, so the returned Transform still has the position the tile
    /// had when it was returned.
    /// </summary>
    public static Transform GetIdleTile(TileTypes tileType)
    {
        m_CurrentTileSet = m_Tiles[(int)(tileType)];
        
        if (m_CurrentTileSet.Count > 0)
        {
            foreach (Tile tile in m_CurrentTileSet)
            {
                m_CurrentTileSet.Remove(tile);
                tile.gameObject.SetActive(true);
                
                // A tile can come back with its MeshCollider disabled; this block re-enables it
                // and logs the tile type. Each tile needs a MeshCollider, or these lookups throw
                // NullReferenceException.
                if (!tile.transform.GetComponent<MeshCollider>().enabled)
                {
                    Debug.Log("Mesh Collider Disabled - " + tile.m_TileType);
                    tile.transform.GetComponent<MeshCollider>().enabled = true;
                }

                // This check only logs. A tile whose collider has no shared mesh is still
                // returned.
                if (tile.transform.GetComponent<MeshCollider>().sharedMesh == null)
                {
                    Debug.Log("Shared Mesh NULL - " + tile.m_TileType);
                }
                return tile.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Deactivates the tile and clears the occupied and fire-wall flags on every waypoint, so the
    /// next user of the tile finds all waypoints free. The tile's position is left unchanged.
    /// </summary>
    public static void AddIdleTile(Tile tile)
    {
		tile.gameObject.SetActive(false);

        for (int i = 0; i < tile.m_AllWayPoints.Length; i++)
        {
            tile.m_AllWayPoints[i].m_IsOccupied = false;
            tile.m_AllWayPoints[i].m_HasFireWall = false;
        }

        // The pool is chosen from the tile's own m_TileType, the same way obstacles use m_ObsType.
        m_CurrentTileSet = m_Tiles[(int)(tile.m_TileType)];
        m_CurrentTileSet.Add(tile);
    }

    /// <summary>
    /// Resets an enemy for reuse and files it under its m_EnemySubType. Unlike AddIdleEnemy, it
    /// accepts an enemy with no RagdollHeadControl child, and it zeroes a HorseWarrior's
    /// m_DamageTaken. Every other reset step is the same in both methods.
    /// </summary>
    public static void AddTheEnemyToPool(EnemyBase enemy)
    {
        enemy.transform.position = _EnemyPoolPosition;
        // Runs before SetActive(false). GetComponentInChildren without includeInactive returns
        // components only from active objects, so the same lookup after deactivation would return
        // null.
        if (enemy.transform.GetComponentInChildren<RagdollHeadControl>() != null)
        {
            enemy.transform.GetComponentInChildren<RagdollHeadControl>().m_IsBehead = false;
        }
        
        // The cast depends on m_EnemySubType being HorseWarrior only on HorseWarrior instances;
        // any other object with that subtype throws InvalidCastException.
        if (enemy.m_EnemySubType == EnemySubType.HorseWarrior)
        {
            ((HorseWarrior)(enemy)).m_DamageTaken = 0;
        }
        // Clears the state machine's current state, so the enemy holds no state while pooled. The
        // enemy needs a StateManager component on the same object.
        enemy.transform.GetComponent<StateManager>().CurrentState = null;
        enemy.gameObject.SetActive(false);

        // This removal has to happen before m_CurrentTile is set to null below, because that field
        // is the only link to the tile's m_EnemiesOnTile list.
        if (enemy.m_CurrentTile != null)
        {
            enemy.m_CurrentTile.m_EnemiesOnTile.Remove(enemy);
        }

        // Drops every tile and waypoint reference, so a reused enemy keeps nothing from its
        // previous route.
        enemy.m_CurrentTileTransform = null;
        enemy.m_CurrentTile = null;
        enemy.m_PreviousTileTransform = null;
        enemy.m_PreviousTile = null;
        enemy.NextWPTransform = null;
        enemy.PreviousWPTransform = null;
        enemy.m_IsStartPooling = false;
        enemy.m_IsJumping = false;
        
        // Empties the neighbour slots in place and keeps the array's length.
        for (int i = 0; i < enemy.m_NearEnemies.Length; i++)
        {
            enemy.m_NearEnemies[i] = null;
        }

        // Puts the flags back to a fresh spawn: alive, no attack-preparation or player-passed
        // history, arrow trigger enabled, no body-part, break or death type, and not frozen.
        enemy.m_IsEnemyAlive = true;
        enemy.m_HasHeGoneAttackPreparationState = false;
        enemy.m_HasHeGonePlayerPassedState = false;

        enemy.m_ArrowTrigger.enabled = true;

        enemy.m_BodyPartType = BreakableTypes.None;
        enemy.m_BreakableType = BreakableTypes.None;
        enemy.m_DeathType = DeathTypes.None;
        enemy.m_IsFrozen = false;

        // Each arrow stuck in the enemy is reset first. The list is cleared only after the loop
        // finishes, not during it.
        foreach (Arrow bogged in enemy.m_BoggedArrows)
        {
            bogged.Reset();  
        }
        enemy.m_BoggedArrows.Clear();

        // Resets m_IsSoundStarted on the SoundManager components found under the enemy.
        _EnemySoundManagers = enemy.transform.GetComponentsInChildren<SoundManager>();
        foreach (SoundManager soundManager in _EnemySoundManagers)
        {
            soundManager.m_IsSoundStarted = false;
        }
        
        // The enemy is filed by its own m_EnemySubType. Returning the same enemy twice leaves a
        // single entry.
        m_CurrentEnemySet = m_Enemies[(int)(enemy.m_EnemySubType)];
        m_CurrentEnemySet.Add(enemy);
    }

    /// <summary>
    /// Performs the same reset as AddTheEnemyToPool, with two differences. It reads
    /// RagdollHeadControl without a null check, so the enemy needs an active RagdollHeadControl
    /// child or this throws NullReferenceException. It also leaves a HorseWarrior's m_DamageTaken
    /// unchanged.
    /// </summary>
    public static void AddIdleEnemy(EnemyBase enemy)
    {
        enemy.transform.position = _EnemyPoolPosition;

        enemy.transform.GetComponentInChildren<RagdollHeadControl>().m_IsBehead = false;
        enemy.transform.GetComponent<StateManager>().CurrentState = null;
        enemy.gameObject.SetActive(false);

        if (enemy.m_CurrentTile != null)
        {
            enemy.m_CurrentTile.m_EnemiesOnTile.Remove(enemy);
        }
        

        enemy.m_CurrentTileTransform = null;
        enemy.m_CurrentTile = null;
        enemy.m_PreviousTileTransform = null;
        enemy.m_PreviousTile = null;
        enemy.NextWPTransform = null;
        enemy.PreviousWPTransform = null;
        enemy.m_IsStartPooling = false;
        enemy.m_IsJumping = false;
        
        for (int i = 0; i < enemy.m_NearEnemies.Length; i++)
        {
            enemy.m_NearEnemies[i] = null;
        }

        enemy.m_IsEnemyAlive = true;
        enemy.m_HasHeGoneAttackPreparationState = false;
        enemy.m_HasHeGonePlayerPassedState = false;

        enemy.m_ArrowTrigger.enabled = true;

        enemy.m_BodyPartType = BreakableTypes.None;
        enemy.m_BreakableType = BreakableTypes.None;
        enemy.m_DeathType = DeathTypes.None;
        enemy.m_IsFrozen = false;

        foreach (Arrow bogged in enemy.m_BoggedArrows)
        {
            bogged.Reset();
        }
        enemy.m_BoggedArrows.Clear();

        _EnemySoundManagers = enemy.transform.GetComponentsInChildren<SoundManager>();
        foreach (SoundManager soundManager in _EnemySoundManagers)
        {
            soundManager.m_IsSoundStarted = false;
        }
        
        m_CurrentEnemySet = m_Enemies[(int)(enemy.m_EnemySubType)];
        m_CurrentEnemySet.Add(enemy);
    }

    /// <summary>
    /// Activates the enemy before calling GetNeededSceneItems, and makes that call only when
    /// m_Runner is still null. An enemy that already holds m_Runner skips the lookup. Returns null
    /// when that subtype's pool is empty.
    /// </summary>
    public static Transform GetIdleEnemy(EnemySubType enemySubType)
    {
        m_CurrentEnemySet = m_Enemies[(int)(enemySubType)];
        if (m_CurrentEnemySet.Count > 0)
        {
            foreach (EnemyBase enemy in m_CurrentEnemySet)
            {
                m_CurrentEnemySet.Remove(enemy);
                enemy.gameObject.SetActive(true);
                
                if (enemy.m_Runner == null)
                {
                    enemy.GetNeededSceneItems();
                }
                return enemy.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Sets m_ElapsedLifeTime back to zero and deactivates the spell, then files it by its own
    /// m_SpellType.
    /// </summary>
    public static void AddIdleSpell(SpellBase spell)
    {
        spell.m_ElapsedLifeTime = 0;
        spell.gameObject.SetActive(false);

        m_CurrentSpellSet = m_Spells[(int)(spell.m_SpellType)];
        m_CurrentSpellSet.Add(spell);
    }

    /// <summary>
    /// Returns null when the pool for spellType is empty. Otherwise it returns an activated spell
    /// whose elapsed lifetime AddIdleSpell has already zeroed.
    /// </summary>
    public static Transform GetIdleSpell(GlobalVariables.SpellTypes spellType)
    {
        m_CurrentSpellSet = m_Spells[(int)(spellType)];
        if (m_CurrentSpellSet.Count > 0)
        {
            foreach (SpellBase spell in m_CurrentSpellSet)
            {
                m_CurrentSpellSet.Remove(spell);
                spell.gameObject.SetActive(true);
                return spell.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Moves the fire from m_ActiveFires back to m_FirePool. Removing a fire that is not in the
    /// active set does nothing, so fires created outside GetIdleFire can be pooled through here
    /// too.
    /// </summary>
    public static void AddIdleFire(Fire fire)
    {
        m_ActiveFires.Remove(fire);

        fire.gameObject.SetActive(false);
        m_FirePool.Add(fire);
    }

    /// <summary>
    /// Moves one fire from the idle set into m_ActiveFires before activating it. As long as fires
    /// pass only through these two methods, the two sets never share an element.
    /// </summary>
    public static Transform GetIdleFire()
    {
        if (m_FirePool.Count > 0)
        {
            foreach (Fire fire in m_FirePool)
            {
                m_FirePool.Remove(fire);
                m_ActiveFires.Add(fire);

                fire.gameObject.SetActive(true);
                return fire.transform;
            }
        }

        return null;
    }
    
    /// <summary>
    /// Same hand-back as AddIdleFire, using the freeze storm sets.
    /// </summary>
    public static void AddIdleFreezeStorm(FreezeStorm freezeStorm)
    {
        m_ActiveFreezeStorm.Remove(freezeStorm);

        freezeStorm.gameObject.SetActive(false);
        m_FreezeStormPool.Add(freezeStorm);
    }

    /// <summary>
    /// Same hand-out as GetIdleFire: the storm goes into m_ActiveFreezeStorm before it is
    /// activated.
    /// </summary>
    public static Transform GetIdleFreezeStorm()
    {
        if (m_FreezeStormPool.Count > 0)
        {
            foreach (FreezeStorm freezeStorm in m_FreezeStormPool)
            {
                m_FreezeStormPool.Remove(freezeStorm);
                m_ActiveFreezeStorm.Add(freezeStorm);

                freezeStorm.gameObject.SetActive(true);
                return freezeStorm.transform;
            }
        }

        return null;
    }


    /// <summary>
    /// Same hand-back as AddIdleFire, using the fireball sets.
    /// </summary>
    public static void AddIdleFireBall(FireBall fireBall)
    {
        m_ActiveFireBalls.Remove(fireBall);

        fireBall.gameObject.SetActive(false);
        m_FireBallPool.Add(fireBall);
    }

    /// <summary>
    /// Same hand-out as GetIdleFire: the fireball goes into m_ActiveFireBalls before it is
    /// activated.
    /// </summary>
    public static Transform GetIdleFireBall()
    {
        if (m_FireBallPool.Count > 0)
        {
            foreach (FireBall fireBall in m_FireBallPool)
            {
                m_FireBallPool.Remove(fireBall);
                m_ActiveFireBalls.Add(fireBall);
                fireBall.gameObject.SetActive(true);
                return fireBall.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Parks the trap far away, takes it off m_ActiveTraps and deactivates it. It is the only
    /// active-tracked pool that also moves its objects on return.
    /// </summary>
    public static void AddIdleTrap(Trap trap)
    {
        trap.transform.position = _TrapPoolPosition;

        m_ActiveTraps.Remove(trap);
        trap.gameObject.SetActive(false);

        m_TrapPool.Add(trap);
    }

    /// <summary>
    /// Adds the trap to m_ActiveTraps and activates it. The trap is still at the parking position
    /// until the caller moves it.
    /// </summary>
    public static Transform GetIdleTrap()
    {
        if (m_TrapPool.Count > 0)
        {
            foreach (Trap trap in m_TrapPool)
            {
                m_TrapPool.Remove(trap);
                m_ActiveTraps.Add(trap);

                trap.gameObject.SetActive(true);
                return trap.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Detaches the emitter from its parent before deactivating it, so it no longer follows that
    /// parent, and destroying the parent no longer takes the pooled emitter with it.
    /// </summary>
    public static void AddIdleRiderBloodEmitter(Transform riderBloodEmitter)
    {
        riderBloodEmitter.parent = null;
        riderBloodEmitter.gameObject.SetActive(false);
        m_RiderBloodEmitterPool.Add(riderBloodEmitter);
    }

    /// <summary>
    /// The pool holds Transforms, so the stored element itself is returned, without a parent.
    /// </summary>
    public static Transform GetIdleRiderBloodEmitter()
    {
        if (m_RiderBloodEmitterPool.Count > 0)
        {
            foreach (Transform bloodEmitter in m_RiderBloodEmitterPool)
            {
                m_RiderBloodEmitterPool.Remove(bloodEmitter);
                bloodEmitter.gameObject.SetActive(true);
                return bloodEmitter;
            }
        }

        return null;
    }

    /// <summary>
    /// Same detach-and-deactivate as the rider emitter, for the general blood emitter pool.
    /// </summary>
    public static void AddIdleBloodEmitter(Transform bloodEmitter)
    {
        bloodEmitter.parent = null;
        bloodEmitter.gameObject.SetActive(false);
        m_BloodEmitterPool.Add(bloodEmitter);
    }

    public static Transform GetIdleBloodEmitter()
    {
        if (m_BloodEmitterPool.Count > 0)
        {
            foreach (Transform bloodEmitter in m_BloodEmitterPool)
            {
                m_BloodEmitterPool.Remove(bloodEmitter);
                bloodEmitter.gameObject.SetActive(true);
                return bloodEmitter;
            }
        }

        return null;
    }

    /// <summary>
    /// Same detach-and-deactivate as the rider emitter, for the head blood emitter pool.
    /// </summary>
    public static void AddIdleHeadBloodEmitter(Transform headBloodEmitter)
    {
        headBloodEmitter.parent = null;
        headBloodEmitter.gameObject.SetActive(false);
        _HeadBloodEmitterPool.Add(headBloodEmitter);
    }

    public static Transform GetIdleHeadBloodEmitter()
    {
        if (_HeadBloodEmitterPool.Count > 0)
        {
            foreach (Transform headBloodEmitter in _HeadBloodEmitterPool)
            {
                _HeadBloodEmitterPool.Remove(headBloodEmitter);
                headBloodEmitter.gameObject.SetActive(true);
                return headBloodEmitter;
            }
        }

        return null;
    }

    /// <summary>
    /// Blood decal spheres and decals are only deactivated when returned. They are neither moved
    /// nor reset, so they come back with their last transform.
    /// </summary>
    public static void AddIdleBloodDecalSphere1(BloodDecalSphere sphere)
    {
        sphere.gameObject.SetActive(false);
        m_BloodDecalSphere1Pool.Add(sphere);
    }

    /// <summary>
    /// Returns an activated decal sphere from the first sphere pool, or null when that pool is
    /// empty.
    /// </summary>
    public static Transform GetIdleBloodDecalSphere1()
    {
        if (m_BloodDecalSphere1Pool.Count > 0)
        {
            foreach (BloodDecalSphere obj in m_BloodDecalSphere1Pool)
            {
                m_BloodDecalSphere1Pool.Remove(obj);
                obj.gameObject.SetActive(true);
                return obj.transform;
            }
        }

        return null;
    }

    public static void AddIdleBloodDecalSphere2(BloodDecalSphere sphere)
    {
        sphere.gameObject.SetActive(false);
        m_BloodDecalSphere2Pool.Add(sphere);
    }

    /// <summary>
    /// Same as GetIdleBloodDecalSphere1, drawing from the second sphere pool.
    /// </summary>
    public static Transform GetIdleBloodDecalSphere2()
    {
        if (m_BloodDecalSphere2Pool.Count > 0)
        {
            foreach (BloodDecalSphere obj in m_BloodDecalSphere2Pool)
            {
                m_BloodDecalSphere2Pool.Remove(obj);
                obj.gameObject.SetActive(true);
                return obj.transform;
            }
        }

        return null;
    }

    public static void AddIdleBloodDecal1(BloodDecal decal)
    {
        decal.gameObject.SetActive(false);
        m_BloodDecal1Pool.Add(decal);
    }

    /// <summary>
    /// Same pattern for the first flat decal pool.
    /// </summary>
    public static Transform GetIdleBloodDecal1()
    {
        if (m_BloodDecal1Pool.Count > 0)
        {
            foreach (BloodDecal obj in m_BloodDecal1Pool)
            {
                m_BloodDecal1Pool.Remove(obj);
                obj.gameObject.SetActive(true);
                return obj.transform;
            }
        }

        return null;
    }

    public static void AddIdleBloodDecal2(BloodDecal decal)
    {
        decal.gameObject.SetActive(false);
        m_BloodDecal2Pool.Add(decal);
    }

    /// <summary>
    /// Same pattern for the second flat decal pool.
    /// </summary>
    public static Transform GetIdleBloodDecal2()
    {
        if (m_BloodDecal2Pool.Count > 0)
        {
            foreach (BloodDecal obj in m_BloodDecal2Pool)
            {
                m_BloodDecal2Pool.Remove(obj);
                obj.gameObject.SetActive(true);
                return obj.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Trails are only deactivated when returned. GetIdleArrowTrail sets them up again.
    /// </summary>
    public static void AddIdleArrowTrail(WeaponTrail trail)
    {
        trail.gameObject.SetActive(false);
        m_ArrowTrailPool.Add(trail);
    }

    /// <summary>
    /// Calls InitializeTrail after activation, so each reuse goes through trail setup. This is the
    /// only Get method that logs a message when its pool is empty, and it still returns null in
    /// that case.
    /// </summary>
    public static Transform GetIdleArrowTrail()
    {
        if (m_ArrowTrailPool.Count > 0)
        {
            foreach (WeaponTrail trail in m_ArrowTrailPool)
            {
                m_ArrowTrailPool.Remove(trail);
                trail.gameObject.SetActive(true);
                trail.InitializeTrail();
                return trail.transform;
            }
        }
        else
        {
            Debug.Log("Bosta Trail YOK!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        }

        return null;
    }

    /// <summary>
    /// Spears are parked at the enemy pool position before deactivation.
    /// </summary>
    public static void AddIdleSpear(FixedTimeArrow spear)
    {
        spear.transform.position = _EnemyPoolPosition;
        spear.gameObject.SetActive(false);
        m_SpearPool.Add(spear);
    }

    public static Transform GetIdleSpear()
    {
        if (m_SpearPool.Count > 0)
        {
            foreach (FixedTimeArrow spear in m_SpearPool)
            {
                m_SpearPool.Remove(spear);
                spear.gameObject.SetActive(true);
                return spear.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Arrows are only deactivated when returned, with no repositioning. Enemy resets call Reset on
    /// stuck arrows separately.
    /// </summary>
    public static void AddIdleArrow(Arrow arrow)
    {
        arrow.gameObject.SetActive(false);
        m_ArrowPool.Add(arrow);
    }

    public static Transform GetIdleArrow()
    {
        if (m_ArrowPool.Count > 0)
        {
            foreach (Arrow arrow in m_ArrowPool)
            {
                m_ArrowPool.Remove(arrow);
                arrow.gameObject.SetActive(true);
                return arrow.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Unparents the tab and clears its stretch container, so a pooled tab keeps no link to the
    /// layout it was in.
    /// </summary>
    public static void AddIdleMarketTab(MarketTab marketTab)
    {
        marketTab.transform.parent = null;
        marketTab.gameObject.SetActive(false);

        marketTab.m_Stretch.container = null;
        _MarketTabPool.Add(marketTab);
    }

    /// <summary>
    /// Returns an activated, unparented tab, or null when the pool is empty.
    /// </summary>
    public static Transform GetIdleMarketTab()
    {
        if (_MarketTabPool.Count > 0)
        {
            foreach (MarketTab marketTab in _MarketTabPool)
            {
                _MarketTabPool.Remove(marketTab);
                marketTab.gameObject.SetActive(true);
                return marketTab.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Same unparent-and-clear as AddIdleMarketTab, through the item's m_Strech field.
    /// </summary>
    public static void AddIdleMarketItem(MarketItem marketItem)
    {
        marketItem.transform.parent = null;
        marketItem.gameObject.SetActive(false);

        marketItem.m_Strech.container = null;
        _MarketItemPool.Add(marketItem);
    }

    /// <summary>
    /// Returns an activated, unparented market item, or null when the pool is empty.
    /// </summary>
    public static Transform GetIdleMarketItem()
    {
        if (_MarketItemPool.Count > 0)
        {
            foreach (MarketItem marketItem in _MarketItemPool)
            {
                _MarketItemPool.Remove(marketItem);
                marketItem.gameObject.SetActive(true);
                return marketItem.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Same unparent-and-clear as AddIdleMarketTab, for character tabs.
    /// </summary>
    public static void AddIdleCharacterTab(CharacterTab characterTab)
    {
        characterTab.transform.parent = null;
        characterTab.gameObject.SetActive(false);

        characterTab.m_Stretch.container = null;
        _CharacterTabPool.Add(characterTab);
    }

    /// <summary>
    /// Returns an activated, unparented character tab, or null when the pool is empty.
    /// </summary>
    public static Transform GetIdleCharacterTab()
    {
        if (_CharacterTabPool.Count > 0)
        {
            foreach (CharacterTab characterTab in _CharacterTabPool)
            {
                _CharacterTabPool.Remove(characterTab);
                characterTab.gameObject.SetActive(true);
                return characterTab.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Same unparent-and-clear as AddIdleMarketItem, for spell items.
    /// </summary>
    public static void AddIdleSpellItem(SpellItem spellItem)
    {
        spellItem.transform.parent = null;
        spellItem.gameObject.SetActive(false);

        spellItem.m_Strech.container = null;
        _SpellItemPool.Add(spellItem);
    }

    /// <summary>
    /// Returns an activated, unparented spell item, or null when the pool is empty.
    /// </summary>
    public static Transform GetIdleSpellItem()
    {
        if (_SpellItemPool.Count > 0)
        {
            foreach (SpellItem spellItem in _SpellItemPool)
            {
                _SpellItemPool.Remove(spellItem);
                spellItem.gameObject.SetActive(true);
                return spellItem.transform;
            }
        }

        return null;
    }

    /// <summary>
    /// Calls ClearAllPSParticles while the explosion is still active, then deactivates it and adds
    /// it to the pool.
    /// </summary>
    public static void AddIdleExposion(Explosion explosion)
    {
        explosion.ClearAllPSParticles();
        explosion.gameObject.SetActive(false);

        _ExplosionPool.Add(explosion);
    }

    /// <summary>
    /// Returns an activated explosion or null. Its particles were cleared when it was last
    /// returned.
    /// </summary>
    public static Transform GetIdleExplosion()
    {
        if (_ExplosionPool.Count > 0)
        {
            foreach (Explosion explosion in _ExplosionPool)
            {
                _ExplosionPool.Remove(explosion);
                explosion.gameObject.SetActive(true);
                return explosion.transform;
            }
        }

        return null;
    }

}
