/*
 * Streams an endless path of pooled tiles ahead of the player and recycles the tiles left behind.
 * Start loads lightmaps, builds the pools once per run through GlobalVariables, and lays a fixed
 * chain of initial tiles. Afterwards, whenever m_CurrentTile changes during play or tutorial,
 * Update shifts the passed-tile history, returns the oldest tile to ObjectPool and attaches a new
 * tile at every open junction point. Each new tile's theme is drawn from drifting weights, and a
 * theme change inserts a transition tile. Helper methods hand their results back through shared
 * fields such as _GlobalTileIndex, m_NewTileTransform and m_JunctionPointTile.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class TileManager : MonoBehaviour {

	/// <summary>
	/// Copied from GlobalVariables.m_JunctionTileCount at the top of every Update, so it mirrors
	/// the live count.
	/// </summary>
	public int JUNCTIONCOUNT;

	/// <summary>
	/// Tile type placed between two themes, one field per ordered pair of the three themes;
	/// GetTransitionTileIndex picks the one matching _PreviousTheme to _CurrentTheme.
	/// </summary>
	private TileTypes _ForestToCliffTile = TileTypes.ForestCliff;
	private TileTypes _ForestToVillageTile = TileTypes.ForestVillage;
	private TileTypes _CliffToForestTile = TileTypes.CliffForest;
	private TileTypes _CliffToVillageTile = TileTypes.CliffVillage;
	private TileTypes _VillageToForestTile = TileTypes.VillageForest;
	private TileTypes _VillageToCliffTile = TileTypes.VillageCliff;
	
	/// <summary>
	/// With a limit of 1 the test JunctionTileCount &gt; 0 blocks tile indices 4, 10 and 16 as soon
	/// as one counted junction tile is in the scene.
	/// </summary>
	private int _AllowedJunctionTileInScene = 1;

	/// <summary>
	/// Set when AddNewTile places a transition tile. The next ChangeTheme consumes it, calls
	/// SetTheme with the current theme so that previous and current match, and moves the flag over
	/// to _WasTranstionAccured.
	/// </summary>
	private bool _IsTransitionAccured = false;
	/// <summary>
	/// While true, the next non-transition pick in AddNewTile reuses _TransitionTileGlobalIndex
	/// instead of drawing from a set, unless the current tile is itself one of the six transition
	/// types; it is cleared after that pick.
	/// </summary>
	private bool _WasTranstionAccured = false;

	/// <summary>
	/// Progress of a pending transition within one AddNewTile call. AddNewTile resets it to None,
	/// CheckTransitionState moves it to Added or WillAdd, and GetTransitionTileIndex marks it
	/// Complete once the transition index is chosen.
	/// </summary>
	public enum TransitionStateEnum {
		None = 0,
		Complete = 1,
		Added = 2,
		WillAdd = 3
	}

	private TransitionStateEnum _TransitionState = TransitionStateEnum.None;

	/// <summary>
	/// Eight far-lightmap texture names loaded from Resources by SetLightMaps; _LightmapsLow is
	/// used instead when GlobalVariables.m_IsLowFPS is set.
	/// </summary>
	private string[] _LightmapsHigh = new string[8] { 
	                                                    "LightmapFar-0",
	                                                    "LightmapFar-1",
	                                                    "LightmapFar-2",
	                                                    "LightmapFar-3",
	                                                    "LightmapFar-4",
	                                                    "LightmapFar-5",
	                                                    "LightmapFar-6",
	                                                    "LightmapFar-7",
														};
	private string[] _LightmapsLow = new string[8] { 
	                                                    "LightmapFarLow-0",
	                                                    "LightmapFarLow-1",
	                                                    "LightmapFarLow-2",
	                                                    "LightmapFarLow-3",
	                                                    "LightmapFarLow-4",
	                                                    "LightmapFarLow-5",
	                                                    "LightmapFarLow-6",
	                                                    "LightmapFarLow-7"
														   };
	
	/// <summary>
	/// Weight taken from the current theme on each ChangeTheme. Half of it (1) is added to each
	/// other theme, so with three themes the weights keep their sum of 100.
	/// </summary>
	private int _ThemePercentageReduceValue = 2;

	public TileTypes[] m_ForestTileSet;
	public TileTypes[] m_CliffTileSet;
	public TileTypes[] m_VillageTileSet;

	/// <summary>
	/// Tile set that random picks and the fallback search in GetIdleTile draw from; SetTheme
	/// switches it, and the tutorial replaces it with m_TutorialTileTypes.
	/// </summary>
	public TileTypes[] _CurrentTileSet; 
	/// <summary>
	/// Tile set of the theme being left, used for the branch that keeps the old theme at a fork.
	/// </summary>
	public TileTypes[] _PrevTileSet;
	/// <summary>
	/// Set by CheckTransitionState at a two-way fork and cleared after one tile is fetched through
	/// GetIdleTileFromPrevSet.
	/// </summary>
	private bool _isPrevTileSetUse = false;

	
	public TileTypes[] m_TutorialTileTypes;


	public GameObject[] m_TilePrefabsForLowFPS;
	public GameObject[] m_TilePrefabs;
	public Tile m_CurrentTileScript;

	public Transform m_CurrentTile;
	public Transform m_PreviousTile;
	private Transform m_DeletedTileTransform;
	private Tile m_DeletedTile;

	private Tile _CheckedForJunctionTile;

	/// <summary>
	/// Number of instances created for each ordinary tile type when the pools are first filled.
	/// </summary>
	public int m_TileCountInPool;
	private Tile m_CreatedTile;
	
	/// <summary>
	/// Tiles instantiated by FillTilePools, held until AddTilesToPool hands them to ObjectPool; it
	/// is only allocated on the first pool build.
	/// </summary>
	private HashSet<Tile> _CreatedTiles;



	private LightmapData[] _currentLightmapDatas;


	/// <summary>
	/// Start weights per theme, keyed by the theme's integer value, copied into _ThemePercentages
	/// whenever the theme really changes.
	/// </summary>
	private Dictionary<int, int[]> _ThemeStartPercentages;
	private TileThemeTypes _PreviousTheme;
	private TileThemeTypes _CurrentTheme;
	/// <summary>
	/// Running weights per theme used by ChangeTheme for the cumulative roll.
	/// </summary>
	private int[] _ThemePercentages;
	private int _ThemeRandom;
	private int _ThemePercentageSum;

	public Transform[] m_OpenJunctionPointInitializeArray;
	/// <summary>
	/// Junction points where the next tiles will be attached. AddNewTile replaces the whole set
	/// each step, and DeleteOldTile removes the points of recycled tiles.
	/// </summary>
	public HashSet<Transform> m_OpenJunctionPoints;
	/// <summary>
	/// Scratch set filled during AddNewTile, because m_OpenJunctionPoints cannot be changed while
	/// it is being enumerated.
	/// </summary>
	private HashSet<Transform> m_NewOpenJunctionPoints;
	
	private Tile m_JunctionPointTile;
	
	/// <summary>
	/// Fallback counter in GetIdleTile and GetIdleTileFromPrevSet; it starts at -1 so the first
	/// retry tries set entry 0.
	/// </summary>
	private int _TempTileIndex = 0; //Temp
	private int _LocalTileIndex; //currentTileSet index
	private int _GlobalTileIndex; //Global tile enum index
	
	/// <summary>
	/// Global index of the most recent transition tile, reused by the chain branch of AddNewTile.
	/// </summary>
	private int _TransitionTileGlobalIndex = -1;
	
	private Transform m_NewTileTransform;
	public Tile m_NewTile;
	private Transform m_NewTileJunctionPoint;
	
	/// <summary>
	/// History of tiles the player has occupied, newest in slot 0. Its length is
	/// m_HowManyTilesMustBeBehind + 2, and the tile in the last slot is the one recycled.
	/// </summary>
	public Transform[] m_PassedTiles;
	public int m_HowManyTilesMustBeBehind;
	private WayPoint m_PrevWP;
	private WayPoint m_NextWP;

	public Transform[] m_CreatedTileTransforms;
	public Tile[] m_CreatedTiles;
	public TileTypes[] m_InitialTileTypes;

	private Quaternion m_FirstTileRotation;
	private Tile[] m_AllTiles;


	/// <summary>
	/// Resets every active Tile found in the scene and returns it to the pool, then clears the
	/// junction count and the open points, without building new tiles.
	/// </summary>
	public void ReturnMainMenu()
	{
		GlobalVariables.m_JunctionTileCount = 0;
		
		//Return default all junctionpoints
		m_AllTiles =(Tile[]) FindObjectsOfType(typeof(Tile));
		for(int i = 0; i < m_AllTiles.Length; i++)
		{
			m_AllTiles[i].ReturnDefault();
			ObjectPool.AddIdleTile(m_AllTiles[i]);
		}
		
		m_OpenJunctionPoints.Clear();
	}

	/// <summary>
	/// Clears the scene like ReturnMainMenu, then rebuilds the initial chain as CreateInitialTiles
	/// does. It writes into the existing m_CreatedTileTransforms and m_CreatedTiles arrays, so
	/// CreateInitialTiles must have run before.
	/// </summary>
	public void Reset() {

		GlobalVariables.m_JunctionTileCount = 0;
		m_AllTiles =(Tile[])  FindObjectsOfType(typeof(Tile));
		for(int i = 0; i < m_AllTiles.Length; i++)
		{
			m_AllTiles[i].ReturnDefault();
			ObjectPool.AddIdleTile(m_AllTiles[i]);
		}
		m_OpenJunctionPoints.Clear();

		for(int i = 0; i < m_InitialTileTypes.Length; i++)
		{
			Transform tempLevel1 = ObjectPool.GetIdleTile(m_InitialTileTypes[i]);
			m_CreatedTileTransforms[i] = tempLevel1;
			m_CreatedTiles[i] = tempLevel1.GetComponent<Tile>();
		}
		
		
		for(int i = 0; i < m_CreatedTileTransforms.Length; i++)
		{
			m_CreatedTiles[i].m_NextTiles = new Tile[2]; //Sometimes after starting over prev tiles doesnt clear
			
			if(i == 0)
			{
				m_CreatedTileTransforms[i].position = Vector3.zero;
				m_CreatedTileTransforms[i].rotation = Quaternion.identity;
				m_CreatedTiles[i].m_PreviousTile = null;
				m_CreatedTiles[i].m_PreviousTileTransform = null;
				
				
				m_CurrentTileScript = m_CreatedTiles[i];
				m_CurrentTile = m_CreatedTileTransforms[i];
				m_PreviousTile = m_CurrentTile;
				
				m_PassedTiles = new Transform[m_HowManyTilesMustBeBehind+2];
				m_PassedTiles[0] = m_CurrentTile;
			}
			else 
			{
				m_CreatedTileTransforms[i].parent = m_CreatedTiles[i-1].m_JunctionPoints[0];
				m_CreatedTileTransforms[i].localPosition = Vector3.zero;
				m_CreatedTileTransforms[i].localRotation = Quaternion.identity;
				m_CreatedTileTransforms[i].parent = null;			
				
				m_CreatedTiles[i].m_EnemiesOnTile.Clear();
				m_CreatedTiles[i].m_PreviousTile = m_CreatedTiles[i-1];
				m_CreatedTiles[i].m_PreviousTileTransform = m_CreatedTileTransforms[i-1];
				ConnectEdgeWPs(m_CreatedTiles[i-1].m_JunctionPoints[0],m_CreatedTiles[i].m_PreviousTile,m_CreatedTiles[i]);

				if(i == m_CreatedTileTransforms.Length - 1)
				{
					m_OpenJunctionPoints.Add(m_CreatedTiles[i].m_JunctionPoints[0]);
				}
			}
			
			if(m_CreatedTileTransforms.Length > i+1)
			{
				m_CreatedTiles[i].m_NextTiles[0] = m_CreatedTiles[i+1];
			}
		}

		// SetTheme returns early when the theme is unchanged, so the Cliff weights and tile sets
		// are set directly here. The SetTheme call then only makes _PreviousTheme equal Cliff, so
		// no transition is pending.
		_CurrentTheme = TileThemeTypes.Cliff;
		_CurrentTileSet = m_CliffTileSet;
		_PrevTileSet = m_CliffTileSet;
		for(int i = 0; i < _ThemePercentages.Length; i++) {
			_ThemePercentages[i] = _ThemeStartPercentages[(int)TileThemeTypes.Cliff][i];
		}

		// Clearing both flags keeps a transition from the last run from affecting the first new
		// tiles.
		_IsTransitionAccured = false;
		_WasTranstionAccured = false;

		SetTheme(TileThemeTypes.Cliff);

	}

	/// <summary>
	/// Shifts the current theme into _PreviousTheme before assigning the new one; a differing pair
	/// is what GetTransitionTileIndex reads as a pending transition. Called with the current theme,
	/// it makes both equal and changes nothing else.
	/// </summary>
	private void SetTheme(TileThemeTypes newTheme) {

		_PreviousTheme = _CurrentTheme;
		_CurrentTheme = newTheme;
		
		if(_CurrentTheme == _PreviousTheme) {
			return;
		}

		// A real change resets the weights to the new theme's start values; for example, switching
		// to Village gives {25, 25, 50}.
		for(int i = 0; i < _ThemePercentages.Length; i++) {
			_ThemePercentages[i] = _ThemeStartPercentages[(int)_CurrentTheme][i];
		}

		if(_CurrentTheme == TileThemeTypes.Forest) {
			_CurrentTileSet = m_ForestTileSet;
		} else if(_CurrentTheme == TileThemeTypes.Cliff) {
			_CurrentTileSet = m_CliffTileSet;
		} else if(_CurrentTheme == TileThemeTypes.Village) {
			_CurrentTileSet = m_VillageTileSet;
		}
	}

	/// <summary>
	/// Drops the high-detail prefab references so Resources.UnloadUnusedAssets can free them; in
	/// low-FPS mode FillTilePools only reads m_TilePrefabsForLowFPS.
	/// </summary>
	private void ClearHighPoliTileSet() {

		m_TilePrefabs = null;

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	// Use this for initialization
	private void Start () {

		// Setup runs in a fixed order: lightmaps, theme weights, scene and pools, and then the
		// starting Cliff theme.
		if(GlobalVariables.m_IsLowFPS) {
			ClearHighPoliTileSet();
		}

		SetLightMaps();
		
		_ThemeStartPercentages = new Dictionary<int, int[]>();
		
		//forest
		_ThemeStartPercentages.Add(0, new int[] { 70, 20, 10 } );
		
		//cliff
		_ThemeStartPercentages.Add(1, new int[] { 20, 70, 10 } );
		
		//village
		_ThemeStartPercentages.Add(2, new int[] { 25, 25, 50 } );
		
		// One weight per TileThemeTypes name. The copy loops index the start arrays over the same
		// range, so each start array needs that many entries.
		_ThemePercentages = new int[Enum.GetNames(typeof(TileThemeTypes)).Length];

		GlobalVariables.m_JunctionTileCount = 0;

		InitializeScene();

		// Same direct setup as in Reset, because SetTheme returns early when the theme does not
		// change.
		_CurrentTheme = TileThemeTypes.Cliff;
		_CurrentTileSet = m_CliffTileSet;
		_PrevTileSet = m_CliffTileSet;
		for(int i = 0; i < _ThemePercentages.Length; i++) {
			_ThemePercentages[i] = _ThemeStartPercentages[(int)TileThemeTypes.Cliff][i];
		}
		SetTheme(TileThemeTypes.Cliff);
	}

	/// <summary>
	/// Builds eight LightmapData entries with only lightmapFar set and installs them as the scene's
	/// lightmaps. A name that fails to load leaves a null texture, since the result is cast with
	/// as.
	/// </summary>
	private void SetLightMaps() {

		_currentLightmapDatas = new LightmapData[8];
		
		if(GlobalVariables.m_IsLowFPS) {
			
			for(int i = 0; i < _LightmapsLow.Length; i++) {
				_currentLightmapDatas[i] = new LightmapData();
				_currentLightmapDatas[i].lightmapFar = Resources.Load(_LightmapsLow[i], typeof(Texture2D)) as Texture2D;
			}
		
		} else {
			for(int i = 0; i < _LightmapsHigh.Length; i++) {
				_currentLightmapDatas[i] = new LightmapData();
				_currentLightmapDatas[i].lightmapFar = Resources.Load(_LightmapsHigh[i], typeof(Texture2D)) as Texture2D;
			}
		}



		LightmapSettings.lightmaps = _currentLightmapDatas;
	}

	private void InitializeScene () 
	{
		// Both open-point sets are created here, so Update, Reset and ReturnMainMenu depend on
		// Start having run.
		m_OpenJunctionPoints = new HashSet<Transform>();
		m_NewOpenJunctionPoints = new HashSet<Transform>();

		// The pools are built once per run, tracked through GlobalVariables; later scene starts
		// take tiles straight from the existing pools.
		if(!GlobalVariables.m_TilePoolsCreated)
		{
			GlobalVariables.m_TilePoolsCreated = true;
			ObjectPool.InitializeTilePools();
			_CreatedTiles = new HashSet<Tile>();
			
			for(int i = 0; i < ObjectPool.m_Tiles.Length; i++)
			{
				FillTilePools(i);
			}
			
			// Pooling and the initial chain are deferred by 0.1 s in a coroutine, so the initial
			// tiles exist only after that delay.
			StartCoroutine(AddTilesToPool());
		}
		else 
		{
			CreateInitialTiles();
		}		
	}

	/// <summary>
	/// Takes one idle tile per m_InitialTileTypes entry and chains them: tile 0 at the origin with
	/// no previous tile, and every later tile snapped onto junction point 0 of the tile before it.
	/// Only the last tile's junction point 0 is left open, so AddNewTile grows the path from there.
	/// </summary>
	private void CreateInitialTiles() {

		m_CreatedTileTransforms = new Transform[m_InitialTileTypes.Length];
		m_CreatedTiles = new Tile[m_InitialTileTypes.Length];
		
		for(int i = 0; i < m_InitialTileTypes.Length; i++)
		{
			m_CreatedTileTransforms[i] = ObjectPool.GetIdleTile(m_InitialTileTypes[i]);
			m_CreatedTiles[i] = m_CreatedTileTransforms[i].GetComponent<Tile>();
		}
		
		
		for(int i = 0; i < m_CreatedTileTransforms.Length; i++)
		{
			m_CreatedTiles[i].m_NextTiles = new Tile[2]; //Sometimes after starting over prev tiles doesnt clear
			
			if(i == 0)
			{
				m_CreatedTileTransforms[i].position = Vector3.zero;
				m_CreatedTileTransforms[i].rotation = Quaternion.identity;
				m_CreatedTiles[i].m_PreviousTile = null;
				m_CreatedTiles[i].m_PreviousTileTransform = null;
				
				
				m_CurrentTileScript = m_CreatedTiles[i];
				m_CurrentTile = m_CreatedTileTransforms[i];
				m_PreviousTile = m_CurrentTile;
				
				// Slot 0 holds the first tile; for example, m_HowManyTilesMustBeBehind of 3 gives
				// five slots.
				m_PassedTiles = new Transform[m_HowManyTilesMustBeBehind+2];
				m_PassedTiles[0] = m_CurrentTile;
			}
			else 
			{
				
				// Parenting to the junction point with zero local position and rotation copies the
				// junction's world pose. Unparenting then keeps that pose while freeing the tile
				// from the hierarchy.
				m_CreatedTileTransforms[i].parent = m_CreatedTiles[i-1].m_JunctionPoints[0];
				m_CreatedTileTransforms[i].localPosition = Vector3.zero;
				m_CreatedTileTransforms[i].localRotation = Quaternion.identity;
				m_CreatedTileTransforms[i].parent = null;			
				
				m_CreatedTiles[i].m_EnemiesOnTile.Clear();
				m_CreatedTiles[i].m_PreviousTile = m_CreatedTiles[i-1];
				m_CreatedTiles[i].m_PreviousTileTransform = m_CreatedTileTransforms[i-1];
				
				// Links the previous tile's waypoint at that junction to this tile's first
				// waypoint.
				ConnectEdgeWPs(m_CreatedTiles[i-1].m_JunctionPoints[0],m_CreatedTiles[i].m_PreviousTile,m_CreatedTiles[i]);

				if(i == m_CreatedTileTransforms.Length - 1)
				{
					m_OpenJunctionPoints.Add(m_CreatedTiles[i].m_JunctionPoints[0]);
				}
			}
			
			if(m_CreatedTileTransforms.Length > i+1)
			{
				m_CreatedTiles[i].m_NextTiles[0] = m_CreatedTiles[i+1];
			}
		}
	}


	/// <summary>
	/// Waits 0.1 s and gives every tile instantiated by FillTilePools to ObjectPool; only then does
	/// it draw the initial chain from the pool.
	/// </summary>
	IEnumerator AddTilesToPool()
	{
		yield return new WaitForSeconds(0.1f);
		
		foreach (Tile createdTile in _CreatedTiles)
		{
			ObjectPool.AddIdleTile(createdTile);
		}
		
		CreateInitialTiles();
		
		yield break;
	}

	/// <summary>
	/// Instantiates pool stock for one tile-type index, using the low- or high-detail prefab array
	/// according to m_IsLowFPS. Indices 4, 10 and 16 and the six listed next get one instance each;
	/// all other types get m_TileCountInPool instances.
	/// </summary>
	private void FillTilePools(int tileType)
	{
		if(tileType == 4 || tileType == 10 || tileType == 16)  // )|(|
		{

			if(GlobalVariables.m_IsLowFPS) {
				GameObject createdTilePrefab = (GameObject) Instantiate(m_TilePrefabsForLowFPS[tileType]);
				m_CreatedTile = createdTilePrefab.GetComponent<Tile>();
			} else {
				GameObject createdTilePrefab = (GameObject) Instantiate(m_TilePrefabs[tileType]);
				m_CreatedTile = createdTilePrefab.GetComponent<Tile>();
			}

			_CreatedTiles.Add(m_CreatedTile);
			
		}
		else if(tileType == 6 || tileType == 11 || tileType == 5 || tileType == 18 || tileType == 12 || tileType == 17) // (-(Y-|
		{
			// The loop runs once, so this branch also creates a single tile.
			for(int k = 0;k < 1; k++)
			{				

				if(GlobalVariables.m_IsLowFPS) {
					GameObject createdTilePrefab = (GameObject) Instantiate(m_TilePrefabsForLowFPS[tileType]);
					m_CreatedTile = createdTilePrefab.GetComponent<Tile>();
				} else {
					GameObject createdTilePrefab = (GameObject) Instantiate(m_TilePrefabs[tileType]);
					m_CreatedTile = createdTilePrefab.GetComponent<Tile>();
				}


				_CreatedTiles.Add(m_CreatedTile);

			}
			
		}
		else
		{
			
			for(int j = 0; j < m_TileCountInPool; j++)
			{

				if(GlobalVariables.m_IsLowFPS) {
					GameObject createdTilePrefab = (GameObject) Instantiate(m_TilePrefabsForLowFPS[tileType]);
					m_CreatedTile = createdTilePrefab.GetComponent<Tile>();
				} else {
					GameObject createdTilePrefab = (GameObject) Instantiate(m_TilePrefabs[tileType]);
					m_CreatedTile = createdTilePrefab.GetComponent<Tile>();
				}
				_CreatedTiles.Add(m_CreatedTile);
			}
		}

	}

	// Update is called once per frame
	private void Update () {

		// Mirrored before the state check, so it updates even in states where tiles do not
		// advance.
		JUNCTIONCOUNT = GlobalVariables.m_JunctionTileCount;

		if(GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue 
		   && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
		{
			return;
		}

		// A step runs once per change of m_CurrentTile. The history is shifted first so
		// DeleteOldTile sees the new oldest slot, and the old tile is recycled before adding so
		// the freed tile can be reused. The tile is then recorded so the step does not repeat next
		// frame.
		if(!m_CurrentTile.Equals(m_PreviousTile))
		{
			PreparePassedTilesArray();
			
			m_CurrentTileScript = m_CurrentTile.GetComponent<Tile>();
			m_CurrentTileScript.m_WasPlayerHere = true;
			DeleteOldTile();
			AddNewTile();
			
			m_PreviousTile = m_CurrentTile;
		}
	}

	/// <summary>
	/// Resets the transition state and lets ChangeTheme roll the theme. It then attaches one new
	/// tile at each active open junction point and makes the new tiles' junction points the next
	/// open set. Inactive points are skipped and so drop out of the set.
	/// </summary>
	public void AddNewTile() 
	{
		_TransitionState = TransitionStateEnum.None;

		ChangeTheme();

		m_NewOpenJunctionPoints.Clear();

		foreach(Transform openJunctionPoint in m_OpenJunctionPoints)
		{
			m_NewTileTransform = null;

			if(!openJunctionPoint.gameObject.activeInHierarchy)
			{
				continue;
			}
			
			// True means a transition index is already in _GlobalTileIndex and only the flag is
			// set; false means a tile is picked below.
			if(!GetTransitionTileIndex())
			{
				//Tutorial
				if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial) {
					// GetTransitionTileIndex made both sets the tutorial set, so their lengths
					// match. CheckAddingTileRules recomputes _GlobalTileIndex from the local index
					// on each try.
					_LocalTileIndex = Random.Range(0,_PrevTileSet.Length);
					_GlobalTileIndex = (byte)_CurrentTileSet[_LocalTileIndex];
					// Re-rolls until the pick is not a junction index blocked by the junction
					// limit.
					while(!CheckAddingTileRules())
					{
						_LocalTileIndex = Random.Range(0, _CurrentTileSet.Length);
					}
				}  
				//biome chain
				else if(_WasTranstionAccured && m_CurrentTileScript.m_TileType != TileTypes.ForestCliff
				        && m_CurrentTileScript.m_TileType != TileTypes.ForestVillage
				        && m_CurrentTileScript.m_TileType != TileTypes.CliffForest
				        && m_CurrentTileScript.m_TileType != TileTypes.CliffVillage
				        && m_CurrentTileScript.m_TileType != TileTypes.VillageCliff
				        && m_CurrentTileScript.m_TileType != TileTypes.VillageForest
						 )
				{
					_GlobalTileIndex = _TransitionTileGlobalIndex;
				}
				else if(_isPrevTileSetUse) 
				{
					// The old theme's set is chosen from _PreviousTheme and drawn from with the
					// same limit check.
					if(_PreviousTheme == TileThemeTypes.Cliff) {	
						_PrevTileSet = m_CliffTileSet;
					} else if(_PreviousTheme == TileThemeTypes.Forest) {
						_PrevTileSet = m_ForestTileSet;
					} else if(_PreviousTheme == TileThemeTypes.Village) {
						_PrevTileSet = m_VillageTileSet;
					}
					_LocalTileIndex = Random.Range(0,_PrevTileSet.Length); 
					while(!CheckAddingTileRulesForPrevTileSet())
					{
						_LocalTileIndex = Random.Range(0, _PrevTileSet.Length);
					}
				} else {
					_LocalTileIndex = Random.Range(0, _CurrentTileSet.Length); 
					
					while(!CheckAddingTileRules())
					{
						_LocalTileIndex = Random.Range(0, _CurrentTileSet.Length);
					}
				}
				
				_WasTranstionAccured = false;
			}
			else 
			{
				_IsTransitionAccured = true;
			}
			
			// At a fork, a tile picked while _isPrevTileSetUse is set, including a transition
			// tile, is fetched through the old-set search. The flag is then cleared so the next
			// junction decides again.
			if(_isPrevTileSetUse) 
			{
				GetIdleTileFromPrevSet(_GlobalTileIndex);
				_isPrevTileSetUse = false;
			} else {
				GetIdleTile(_GlobalTileIndex);
			}

			// The new tile takes the junction's world position and rotation; the junction's parent
			// is the tile that owns it.
			m_NewTileTransform.position = openJunctionPoint.position;
			m_NewTileTransform.rotation = openJunctionPoint.rotation;
			m_NewTile = m_NewTileTransform.GetComponent<Tile>();
			
			m_NewTile.m_EnemiesOnTile.Clear();
			m_NewTile.PreviousTileTransform = openJunctionPoint.parent;
			
			// Counted junction tiles raise the global count that limits indices 4, 10 and 16;
			// DeleteOldTile lowers it again.
			if(m_NewTile.m_TileType == TileTypes.Forest4 || m_NewTile.m_TileType == TileTypes.Cliff4 || m_NewTile.m_TileType == TileTypes.Village4)
			{
				GlobalVariables.m_JunctionTileCount++;
			}
			
			m_JunctionPointTile = openJunctionPoint.parent.GetComponent<Tile>();
			
			// The owning tile records up to two successors: slot 0 first, then slot 1 for the
			// second branch of a fork.
			if(m_JunctionPointTile.m_NextTiles.Length == 0)
			{
				m_JunctionPointTile.m_NextTiles = new Tile[2];
			}
			if(m_JunctionPointTile.m_NextTiles[0] == null)
			{
				m_JunctionPointTile.m_NextTiles[0] = m_NewTile;
			}
			else 
			{
				m_JunctionPointTile.m_NextTiles[1] = m_NewTile;
			}

			ConnectEdgeWPs(openJunctionPoint);

			for(int i = 0; i < m_NewTile.m_JunctionPoints.Length; i++)
			{
				m_NewOpenJunctionPoints.Add(m_NewTile.m_JunctionPoints[i]);
			}
		}
		
		// The open set becomes exactly the junction points of the tiles added in this step.
		m_OpenJunctionPoints.Clear();

		foreach(Transform newJunctionPoint in m_NewOpenJunctionPoints)
		{
			m_OpenJunctionPoints.Add(newJunctionPoint);
		}
	}


	/// <summary>
	/// With two open junction points it marks the old set for use. On the first call of a step it
	/// picks Added (2) or WillAdd (3) at random, since Random.Range excludes the upper int bound,
	/// and a WillAdd becomes Added on the next call. So one branch keeps the old theme and the
	/// other gets the transition, in random order. With any other count it forces Added, so the
	/// transition is placed at once.
	/// </summary>
	private void CheckTransitionState() {

		if(m_OpenJunctionPoints.Count == 2) {
			_isPrevTileSetUse = true;

			if(_TransitionState == TransitionStateEnum.None) {
				_TransitionState = (TransitionStateEnum)Random.Range(2,4); //start adding prev set by chance after will add prev set
			} else if(_TransitionState == TransitionStateEnum.WillAdd) {
				_TransitionState = TransitionStateEnum.Added;
			}

		} else {
			_TransitionState = TransitionStateEnum.Added;
		}

	}



	/// <summary>
	/// Returns true and sets _GlobalTileIndex to the transition tile for the previous-to-current
	/// theme pair when one is due. At a fork, Complete is left unchanged by CheckTransitionState,
	/// so the other branch gets no second transition. In the tutorial it always returns false after
	/// switching both sets to m_TutorialTileTypes.
	/// </summary>
	private bool GetTransitionTileIndex() {
		if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial) {
			_CurrentTileSet = m_TutorialTileTypes;
			_PrevTileSet = m_TutorialTileTypes;
			_isPrevTileSetUse = false;
			return false;
		}


		if(_CurrentTheme != _PreviousTheme) {

			CheckTransitionState();

			if(_TransitionState == TransitionStateEnum.Added) {
				_TransitionTileGlobalIndex = -1;
				if(_PreviousTheme == TileThemeTypes.Forest) {
					if(_CurrentTheme == TileThemeTypes.Cliff) {
						_GlobalTileIndex  = (byte)_ForestToCliffTile;
					} else if(_CurrentTheme == TileThemeTypes.Village) {
						_GlobalTileIndex  = (byte)_ForestToVillageTile;
					}
				} else if(_PreviousTheme == TileThemeTypes.Cliff) {
					if(_CurrentTheme == TileThemeTypes.Forest) {
						_GlobalTileIndex  = (byte)_CliffToForestTile;
					} else if(_CurrentTheme == TileThemeTypes.Village) {
						_GlobalTileIndex  = (byte)_CliffToVillageTile;
					}
				} else if(_PreviousTheme == TileThemeTypes.Village) {
					if(_CurrentTheme == TileThemeTypes.Cliff) {
						_GlobalTileIndex  = (byte)_VillageToCliffTile;
					} else if(_CurrentTheme == TileThemeTypes.Forest) {
						_GlobalTileIndex  = (byte)_VillageToForestTile;
					}
				}

				_TransitionTileGlobalIndex = _GlobalTileIndex;
				_TransitionState = TransitionStateEnum.Complete;

				return true;
			} else {
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the next theme in enum order, wrapping modulo the name count, and logs it; for
	/// example, with three themes value 2 wraps to 0.
	/// </summary>
	private TileThemeTypes TestForChangeTheme() {
		byte enumByte = (byte)_CurrentTheme;
		enumByte++;
		enumByte %= (byte)Enum.GetNames(typeof(TileThemeTypes)).Length;
		Debug.Log(((TileThemeTypes)enumByte).ToString());
		return (TileThemeTypes)enumByte;
	}


	/// <summary>
	/// Skipped in the tutorial. After a transition tile it only settles the theme; otherwise it
	/// rolls 0 to 99 and takes the first theme whose cumulative weight reaches the roll. With
	/// weights {21, 68, 11}, roll 15 gives index 0, roll 50 gives 1 (21 + 68 = 89), and roll 95
	/// gives 2.
	/// </summary>
	private void ChangeTheme() {
		if(GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial) {
			return;
		}

		ChangeThemePercentages();
		
		if(_IsTransitionAccured)
		{
			SetTheme(_CurrentTheme);
			_IsTransitionAccured = false;
			_WasTranstionAccured = true;
		}
		else {
			
			_ThemeRandom = Random.Range(0,100);
			
			for(int i = 0; i < _ThemePercentages.Length; i++) {
				
				//sum
				_ThemePercentageSum = 0;
				// Sums weights 0 to i, recomputed from scratch for each i.
				for(int j = i; j >= 0; j--) {
					_ThemePercentageSum += _ThemePercentages[j];
				}
				
				if(_ThemeRandom <= _ThemePercentageSum)
				{
					SetTheme((TileThemeTypes)i);
					return;
				}
			} 
		}
	}

	/// <summary>
	/// Lowers the current theme's weight by 2 and raises each other theme by 1; for example, Cliff
	/// {20, 70, 10} becomes {21, 68, 11}. Staying in one theme therefore makes leaving it more
	/// likely.
	/// </summary>
	private void ChangeThemePercentages() {
		//reduce current
		_ThemePercentages[(byte)_CurrentTheme] -= _ThemePercentageReduceValue;
		
		//add to others
		for(int i = 0; i < _ThemePercentages.Length; i++) {
			
			if(i != (int)_CurrentTheme) {
				_ThemePercentages[i] += (int)(_ThemePercentageReduceValue * 0.5f);
			}
			
		}
	}
	
	/// <summary>
	/// Takes an idle tile of the requested global index from ObjectPool. If none is idle, or the
	/// index is a junction index over the limit, it returns any fetched tile to the pool. It then
	/// walks _CurrentTileSet from entry 0 onward, wrapping by modulo, until a usable tile is found,
	/// and leaves the result in m_NewTileTransform.
	/// </summary>
	private void GetIdleTile (int tileIndex) {
		_TempTileIndex = -1;
		
		m_NewTileTransform = null;
		
		m_NewTileTransform = ObjectPool.GetIdleTile((TileTypes)tileIndex);
		while(m_NewTileTransform == null || ((GlobalVariables.m_JunctionTileCount > (_AllowedJunctionTileInScene - 1)) && (tileIndex == 4 || tileIndex == 10|| tileIndex == 16)))
		{
			if(m_NewTileTransform != null) {
				ObjectPool.AddIdleTile(m_NewTileTransform.GetComponent<Tile>());
			}
			_TempTileIndex++;
			tileIndex = _TempTileIndex;
			tileIndex %= _CurrentTileSet.Length;

			tileIndex = (byte)_CurrentTileSet[tileIndex];

			
			m_NewTileTransform = ObjectPool.GetIdleTile((TileTypes)tileIndex);
		}
	}
	/// <summary>
	/// Same search as GetIdleTile, but the fallback walks _PrevTileSet.
	/// </summary>
	private void GetIdleTileFromPrevSet (int tileIndex) {
		_TempTileIndex = -1;
		
		m_NewTileTransform = null;
		
		m_NewTileTransform = ObjectPool.GetIdleTile((TileTypes)tileIndex);
		while(m_NewTileTransform == null || ((GlobalVariables.m_JunctionTileCount > (_AllowedJunctionTileInScene - 1)) && (tileIndex == 4 || tileIndex == 10|| tileIndex == 16)))
		{
			if(m_NewTileTransform != null) {
				ObjectPool.AddIdleTile(m_NewTileTransform.GetComponent<Tile>());
			}
			_TempTileIndex++;
			tileIndex = _TempTileIndex;
			tileIndex %= _PrevTileSet.Length;
			
			
			tileIndex = (byte)_PrevTileSet[tileIndex];

			m_NewTileTransform = ObjectPool.GetIdleTile((TileTypes)tileIndex);
		}
	}
	
	/// <summary>
	/// Links the waypoint of m_JunctionPointTile at this junction to the first waypoint of
	/// m_NewTile in both directions, so both fields must be set first. The next-waypoint array is
	/// replaced by a one-element array, while the script array is written in place and must already
	/// have a slot.
	/// </summary>
	private void ConnectEdgeWPs(Transform junctionPoint)
	{
		m_PrevWP = null;
		m_NextWP = null;
		
		m_PrevWP = m_JunctionPointTile.GetReleatedWPWithJp(junctionPoint);
		m_NextWP = m_NewTile.m_FirstWayPoint.GetComponent<WayPoint>();
		
		m_PrevWP.m_NextWayPoints = new Transform[1];
		m_PrevWP.m_NextWayPoints[0] = m_NextWP.transform;
		m_PrevWP.m_NextWayPointScripts[0] = m_NextWP;
		
		m_NextWP.m_PreviousWayPoint = m_PrevWP.transform;
		m_NextWP.m_PreviousWayPointScript = m_PrevWP;
	}
	
	/// <summary>
	/// Same linking for explicitly passed tiles, used while building the initial chain.
	/// </summary>
	private void ConnectEdgeWPs(Transform junctionPoint, Tile prevTile, Tile newTile)
	{

		m_PrevWP = null;
		m_NextWP = null;
		
		m_PrevWP = prevTile.GetReleatedWPWithJp(junctionPoint);
		m_NextWP = newTile.m_FirstWayPoint.GetComponent<WayPoint>();
		
		m_PrevWP.m_NextWayPoints = new Transform[1];
		m_PrevWP.m_NextWayPoints[0] = m_NextWP.transform;
		m_PrevWP.m_NextWayPointScripts[0] = m_NextWP;
		
		m_NextWP.m_PreviousWayPoint = m_PrevWP.transform;
		m_NextWP.m_PreviousWayPointScript = m_PrevWP;
	}

	/// <summary>
	/// Recycles the tile in the last history slot, if any, after PreparePassedTilesArray has
	/// shifted it there. It adjusts the junction count, resets the tile, removes its junction
	/// points from the open set so nothing is attached to a pooled tile, and returns it to
	/// ObjectPool. The tile just left, in slot 1, then gets CheckTileDependencies if it is a
	/// junction tile type.
	/// </summary>
	public void DeleteOldTile()
	{
		m_DeletedTileTransform = null;
		
		m_DeletedTileTransform = m_PassedTiles[m_PassedTiles.Length-1];
		
		// Early in a run the last slot is still empty, so nothing is recycled.
		if(m_DeletedTileTransform != null)
		{			
			m_DeletedTile = m_DeletedTileTransform.GetComponent<Tile>();
			m_DeletedTile.CheckTileDependencies(m_OpenJunctionPoints);
			
			if(m_DeletedTile.m_TileType == TileTypes.Forest4 || m_DeletedTile.m_TileType == TileTypes.Cliff4 || m_DeletedTile.m_TileType == TileTypes.Village4)
			{
				GlobalVariables.m_JunctionTileCount--;
			}
			
			m_DeletedTile.ReturnDefault();

			for(int i = 0; i < m_DeletedTile.m_JunctionPoints.Length; i++)
			{
				if(m_OpenJunctionPoints.Contains(m_DeletedTile.m_JunctionPoints[i]))
				{
					m_OpenJunctionPoints.Remove(m_DeletedTile.m_JunctionPoints[i]);
				}
			}
			
			ObjectPool.AddIdleTile(m_DeletedTile);
		}
		
		_CheckedForJunctionTile = null;
		if(m_PassedTiles[1] != null)
		{
			_CheckedForJunctionTile = m_PassedTiles[1].GetComponent<Tile>();
		}
		
		if(_CheckedForJunctionTile.m_TileType == TileTypes.Cliff4 || _CheckedForJunctionTile.m_TileType == TileTypes.Forest4 || _CheckedForJunctionTile.m_TileType == TileTypes.Village4)
		{
			_CheckedForJunctionTile.CheckTileDependencies(m_OpenJunctionPoints);
		}
	}


	/// <summary>
	/// Maps _LocalTileIndex through _CurrentTileSet into _GlobalTileIndex, which the caller then
	/// uses. It rejects junction indices 4, 10 and 16 once the junction count reaches the limit.
	/// </summary>
	private bool CheckAddingTileRules() {

		_GlobalTileIndex = (byte)_CurrentTileSet[_LocalTileIndex];
		
		if((GlobalVariables.m_JunctionTileCount > (_AllowedJunctionTileInScene - 1)) && (_GlobalTileIndex == 4 || _GlobalTileIndex == 10|| _GlobalTileIndex == 16))
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Same rule, reading _PrevTileSet.
	/// </summary>
	private bool CheckAddingTileRulesForPrevTileSet() {
		
		_GlobalTileIndex = (byte)_PrevTileSet[_LocalTileIndex];
		
		if((GlobalVariables.m_JunctionTileCount > (_AllowedJunctionTileInScene - 1)) && (_GlobalTileIndex == 4 || _GlobalTileIndex == 10|| _GlobalTileIndex == 16))
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Walks from the end so each slot copies its neighbour before that neighbour is overwritten,
	/// then puts m_CurrentTile in slot 0. For example, [A, B, C, D, E] with current F becomes [F,
	/// A, B, C, D], and DeleteOldTile then recycles D.
	/// </summary>
	private void PreparePassedTilesArray() {
		
		for(int i = m_PassedTiles.Length-1; i > -1; i--)
		{
			if(i == 0)
			{
				m_PassedTiles[i] = m_CurrentTile;
			}
			else 
			{
				m_PassedTiles[i] = m_PassedTiles[i-1];
			}
		}
	}
}
