/*
 * Shared enemy behaviour. Each frame the enemy snaps onto the ground below it, registers with the
 * Tile it stands on, and hands itself back to ObjectPool while the game state is ReturnMainMenu.
 * GetNeededSceneItems copies player and runner references from GlobalVariables; CheckPlayerPassed
 * and the state components then read them. Assigning waypoints through PreviousWPTransform and
 * NextWPTransform keeps each transform in step with its WayPoint component.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemyBase:MonoBehaviour
{
	public Transform MY_TRANSFORM;
	public Transform m_PlayerTransform;
	public PlayerController m_PlayerController;
	public Runner m_Runner;
	public PlayerBurningHorseman m_PlayerBurningHorseman;
	public Transform m_AimPoint;
	Animation[] m_Animations;
	public Animation m_Animation;
	public Animation m_MountedManAnimation;
	public bool m_IsHorseDeath;
	public bool m_IsFrozen;
	public bool m_IsStartPooling;
	public float m_PoolingTime;
	public HashSet<Arrow> m_BoggedArrows;
	public Tile m_CurrentTile;
	public Transform m_CurrentTileTransform;
	public Tile m_PreviousTile;
	public Transform m_PreviousTileTransform;
	/// <summary>
	/// SetEnemyPositionOnGround fills this and CheckCurrentAndPreviousTiles reads it in the same
	/// Update, so the raycast must run first. The tile check stops when no tile transform was hit.
	/// </summary>
	public RaycastHit m_HitInfo;
	private float m_RayLength=50f;
	public LayerMask m_TileLayerMask=256; 
	Vector3 m_RayHitPosition;
	float m_GroundClearange=0.025f;
	/// <summary>
	/// The ray starts 2 units above the pivot and reaches 50 units, so it finds ground from 2 units
	/// above the enemy to 48 below it.
	/// </summary>
	Vector3 m_RaycastAdjustmentVector=new Vector3(0f,2f,0f);
	public bool m_IsJumping;
	public Transform[] m_NearEnemies;
	public int m_NearEnemyCount=3;
	public float m_SafetyDistance=0.2f;
	public Vector3 m_AvoidanceVector=Vector3.zero;
	public WayPoint m_PreviousWp;
	/// <summary>
	/// This property is write-only. Assigning through it also fetches the WayPoint, while writing
	/// m_PreviousWpTransform directly leaves m_PreviousWp unchanged. Assigning null clears both.
	/// </summary>
	public Transform PreviousWPTransform{
		set{m_PreviousWpTransform=value;
		if(m_PreviousWpTransform!=null) m_PreviousWp=m_PreviousWpTransform.GetComponent<WayPoint>();
		else m_PreviousWp=null;
		}}
	public Transform m_PreviousWpTransform;
	public WayPoint m_NextWP;
	public Transform NextWPTransform{
		set{m_NextWPTransform=value;
		if(m_NextWPTransform!=null) m_NextWP=m_NextWPTransform.GetComponent<WayPoint>();
		else m_NextWP=null;
		}
	}
	public Transform m_NextWPTransform;
	public Transform m_MyEyes;
	public ParticleSystem[] m_LightningParticleSytems;
	public Transform[] m_HorseBloodEmitterNodes;
	public Transform[] m_BloodEmitterNodes;
	public int m_CurrentBloodEmitterNode;
	public bool m_IsEnemyAlive;
	public Collider m_ArrowTrigger;
	public DeathTypes m_DeathType;
	public Transform m_RootNode;
	public Transform m_Spine;
	public Quaternion m_SpineDefaultLocalRotation;
	public Quaternion m_SpineTargetLocalRotation;
	public Transform m_RibCage;
	public Quaternion m_RibCageDefaultLocalRotation;
	public Quaternion m_RibCageTargetLocalRotation;
	public bool m_IsMovingForwardDirection;
	public bool m_DefaultMovingDirection;
	public Vector3 m_TargetPosition;
	public float m_PositionPercentage;
	public int m_RoadMapIndex;
	public int[] m_RoadMap;
	public int[] m_RoadMapSortingNumbers;
	public float m_MoveSpeed;
	public float m_RotateSpeed;
	public Quaternion m_CurrentRotation;
	public Quaternion m_TargetRotation;
	public EnemyType m_EnemyType;
	public EnemySubType m_EnemySubType;
	public bool m_HasHeGoneAttackPreparationState;
	public bool m_HasHeGonePlayerPassedState;
	public float m_AttackPreparationDistance;
	public float m_AttackStartDistance;
	public float m_FleeStartDistance;
	public BreakableTypes m_BreakableType;
	public BreakableTypes m_BodyPartType;
	public StateManager m_StateManager;
	public void Awake()
	{
		MY_TRANSFORM=transform;
		m_BoggedArrows=new HashSet<Arrow>();
		DontDestroyOnLoad(gameObject);
	}
	/// <summary>
	/// Must run after GlobalVariables holds the player objects. The cast throws
	/// InvalidCastException if that spell slot is not a PlayerBurningHorseman.
	/// </summary>
	public void GetNeededSceneItems()
	{
		m_PlayerTransform=GlobalVariables.m_PlayerTransform;
		m_PlayerController=GlobalVariables.m_PlayerController;
		m_Runner=GlobalVariables.m_Runner;
		m_PlayerBurningHorseman=(PlayerBurningHorseman)m_Runner.m_SpellExecutionBases[4];
		m_AimPoint=m_PlayerController.m_AimPoint;
		m_StateManager=MY_TRANSFORM.GetComponent<StateManager>();
	}
	public virtual void Start()
	{		
		m_RoadMap=new int[21];
		m_RoadMapSortingNumbers=new int[21];
		m_NearEnemies=new Transform[m_NearEnemyCount];
		// The first Animation found in the children becomes m_Animation. A mounted rider animation
		// is taken only when exactly two are found.
		m_Animations=MY_TRANSFORM.GetComponentsInChildren<Animation>();
		m_Animation=m_Animations[0];
		if(m_Animations.Length==2) m_MountedManAnimation=m_Animations[1];
		if(m_Spine!=null) m_SpineDefaultLocalRotation=m_Spine.localRotation;
		if(m_RibCage!=null) m_RibCageDefaultLocalRotation=m_RibCage.localRotation;
		m_IsEnemyAlive=true;
		if(GlobalVariables.m_PlayerController!=null) m_AimPoint=GlobalVariables.m_PlayerController.m_AimPoint;
	}
	public virtual void Update()
	{
		if(GlobalVariables.m_CurrentGameState==GlobalVariables.GameStates.ReturnMainMenu) SelfPooling();
		SetEnemyPositionOnGround();
		CheckCurrentAndPreviousTiles();
	}
	void SelfPooling()
	{
		ObjectPool.AddIdleEnemy(this);	
	}
	/// <summary>
	/// Keeps this enemy listed in the m_EnemiesOnTile set of the tile it stands on. Moving from
	/// tile A to tile B adds it to B, removes it from A and points both current and previous at B.
	/// A frame with no hit leaves the old registration in place.
	/// </summary>
	public void CheckCurrentAndPreviousTiles()
	{
		if(m_HitInfo.transform!=null) m_CurrentTileTransform=m_HitInfo.transform;
		else return;
		// On the first hit both references point at the same tile, so the change block below is
		// skipped this frame.
		if(m_PreviousTileTransform==null)
		{
			m_PreviousTileTransform=m_CurrentTileTransform;
			m_PreviousTile=m_PreviousTileTransform.GetComponent<Tile>();
			m_CurrentTile=m_CurrentTileTransform.GetComponent<Tile>();
			m_CurrentTile.m_EnemiesOnTile.Add(this);
		}
		if(m_CurrentTileTransform!=m_PreviousTileTransform)
		{
			m_CurrentTile=m_CurrentTileTransform.GetComponent<Tile>();
			m_CurrentTile.m_EnemiesOnTile.Add(this);
			m_PreviousTile.m_EnemiesOnTile.Remove(this);
			m_PreviousTileTransform=m_CurrentTileTransform;
			m_PreviousTile=m_CurrentTile;
		}
	}
	public void SetEnemyPositionOnGround()
	{
		bool isGroundHit=Physics.Raycast(MY_TRANSFORM.position+m_RaycastAdjustmentVector,Vector3.down,out m_HitInfo,m_RayLength,m_TileLayerMask);
		// While jumping, the ray still refreshes m_HitInfo for tile tracking, but the position is
		// left alone. A hit at y 3.0 places the enemy at y 3.025.
		if(!m_IsJumping && isGroundHit)
		{
			m_RayHitPosition=m_HitInfo.point;
			m_RayHitPosition.y+=m_GroundClearange;
			MY_TRANSFORM.position=m_RayHitPosition;
		}
	}
	public void SetRandomPositionPercentage()
    	{
    		m_PositionPercentage=Random.Range(-1f,1f);
    	}
	/// <summary>
	/// Returns true when the player's previous waypoint is ahead of the enemy's. That means the
	/// same parent with a higher m_SortingNumber, or another tile whose m_PreviousTileTransform is
	/// the enemy's tile. With both on one tile, enemy sorting number 3 and player 5 give true.
	/// </summary>
	public bool CheckPlayerPassed()
	{
		// With no previous waypoint yet, one is derived from the next waypoint: its first next
		// waypoint when m_IsMovingForwardDirection is false, otherwise its previous waypoint.
		if(m_PreviousWpTransform==null && m_NextWPTransform!=null)
		{
			if(!m_IsMovingForwardDirection) PreviousWPTransform=m_NextWP.m_NextWayPoints[0];
			else PreviousWPTransform=m_NextWP.m_PreviousWayPoint;
		}
		if(m_PreviousWpTransform.parent==m_PlayerController.m_PreviousWP.parent && m_PreviousWp.m_SortingNumber<m_PlayerController.m_PreviousWPScript.m_SortingNumber) return true;
		if(m_PreviousWpTransform.parent!=m_PlayerController.m_PreviousWP.parent && m_PlayerController.m_PreviousWP.parent.GetComponent<Tile>().m_PreviousTileTransform==m_PreviousWpTransform.parent) return true;
		return false;
	}
	void OnEnable()
	{
	}
}
