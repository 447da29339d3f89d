/*
 * Holds one track tile's links to the tiles before and after it, its waypoints, its junction
 * points and the enemies standing on it, and pools itself when the game returns to the main menu.
 * CheckTileDependencies prunes the unvisited branches ahead of a tile depth first, resetting each
 * pruned tile with ReturnDefault before pooling it and closing its junction points.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tile : MonoBehaviour
{
    public TileTypes m_TileType;

    public Tile[] m_NextTiles;

    Tile m_DependedTile;

    public Tile m_PreviousTile;

    public Transform m_PreviousTileTransform;

    public bool m_WasPlayerHere;

    public HashSet<EnemyBase> m_EnemiesOnTile;

    private EnemyBase[] m_EnemiesOnTileArray;

    public Transform[] m_JunctionPoints;
    
    public WayPoint[] m_ReleatedWayPointsWithJunctionPoints;

    private int m_ReleatedWPIndex;
    
    public WayPoint m_FirstWayPoint;

    public WayPoint[] m_LastWayPoints;

    public WayPoint[] m_AllWayPoints;

    public Transform PreviousTileTransform
    {
        get
        {
            return m_PreviousTileTransform;
        }

        // Setting a transform also caches its Tile; setting null leaves m_PreviousTile as it was.
        set
        {
            m_PreviousTileTransform = value;

            if ( m_PreviousTileTransform != null )
            {
                m_PreviousTile = m_PreviousTileTransform.GetComponent<Tile>() ;
            }
        }
    }
    
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        
        m_EnemiesOnTile = new HashSet<EnemyBase>();
    }
    
    void Update()
    {
        if ( GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.ReturnMainMenu )
        {
            SelfPooling();    
        }
    }

    void SelfPooling()
    {
        ObjectPool.AddIdleTile(this);
    }

    public void ReturnDefault()
    {
        // Unlinks the next tiles from this one, then leaves two empty slots for new links.
        for (int i = 0; i < m_NextTiles.Length; i++)
        {
            if ( m_NextTiles[i] != null )
            {
                m_NextTiles[i].PreviousTileTransform = null ;
            }
        }

        m_NextTiles = new Tile[2];

        m_WasPlayerHere = false;
        
        // The waypoint chain is cut at both ends of the tile.
        m_FirstWayPoint.m_PreviousWayPoint = null;

        for (int i = 0; i < m_LastWayPoints.Length; i++)
        {
            m_LastWayPoints[i].m_NextWayPoints = null;

            m_LastWayPoints[i].m_NextWayPointScripts = new WayPoint[2];
        }

        if ( m_EnemiesOnTile != null )
        {
            // Enemies are pooled from a copy of the set, and the set is emptied afterwards.
            m_EnemiesOnTileArray = new EnemyBase[m_EnemiesOnTile.Count] ;

            m_EnemiesOnTile.CopyTo(m_EnemiesOnTileArray);
            
            for ( int i = 0; i < m_EnemiesOnTileArray.Length; i++ )
            {
                ObjectPool.AddTheEnemyToPool(m_EnemiesOnTileArray[i]);   
            }
           
            m_EnemiesOnTile.Clear();
        }
    }

    public void CheckTileDependencies(HashSet<Transform> openJunctionPoints)
    {
        for (int i = 0; i < m_NextTiles.Length; i++)
        {
            // Visited tiles are kept; an unvisited one has its own branches pruned first, so with
            // A to B to C and B and C unvisited, calling this on A pools C before B.
            if ( m_NextTiles[i] != null && m_NextTiles[i].m_WasPlayerHere == false )
            {
                m_DependedTile = m_NextTiles[i];
            
                m_DependedTile.CheckTileDependencies(openJunctionPoints);

                m_DependedTile.ReturnDefault();

                for (int j = 0; j < m_DependedTile.m_JunctionPoints.Length; j++)
                {
                    // The junction points of a pruned tile are taken out of the open set that the
                    // caller passed in.
                    if ( openJunctionPoints.Contains(m_DependedTile.m_JunctionPoints[j]) )
                    {
                        openJunctionPoints.Remove(m_DependedTile.m_JunctionPoints[j]);
                    }

                }
            
                ObjectPool.AddIdleTile(m_NextTiles[i]);   
                // The pooled tile may be laid again elsewhere; dropping the link keeps a later check of
                // this tile from pooling it a second time while it is in use.
                m_NextTiles[i] = null;
            }
        }
    }

    public WayPoint GetReleatedWPWithJp(Transform junctionPoint)
    {
        // A linear search finds the junction point's index; if none matches, the index from the
        // last match (0 at first) is used.
        for (int i = 0; i < m_JunctionPoints.Length; i++)
        {
            if ( m_JunctionPoints[i] == junctionPoint )
            {
                m_ReleatedWPIndex = i ;
                break;
            }
        }
        
        return m_ReleatedWayPointsWithJunctionPoints[m_ReleatedWPIndex] ;
    }
}
