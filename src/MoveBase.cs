/*
 * Steers one enemy along a waypoint road as a state with Enter, Execute, Exit and
 * CheckNextStateConditions, writing its speeds, target position and rotation into the EnemyBase on
 * the same object. Each Execute first advances to a new waypoint once the current one is passed,
 * then rebuilds a lane occupancy array (the road map) from nearby fireballs, traps and enemies,
 * picks a free lane, and aims at that lane's point beside the next waypoint. Move then clamps the
 * enemy to the road edges, handles turning back when it faces too far from the road, and lerps
 * rotation and translates toward the target. Lane positions are a percentage across the road,
 * where -1 and 1 are the two edges, mapped to road-map cells by 10 plus ten times the percentage.
 */
using UnityEngine;
public class MoveBase : MonoBehaviour {
	public bool m_IsActive = false;
	public Transform MY_TRANSFORM;
	public EnemyBase m_EnemyBase;
	public float m_DistanceFromRunner;
	public string m_WalkAnimation;
	public string m_RunAnimation;
	public string m_IdleAnimation;
	public float m_SlowMoveSpeed;
	public float m_DefaultMoveSpeed;
	public float m_FastMoveSpeed;
	public float m_SlowRotateSpeed;
	public float m_DefaultRotateSpeed;
	public float m_FastRotateSpeed;
	private float m_MoveSpeed;
	private float m_RotateSpeed;
	public Vector3 m_VectorFromNextWPToMe;
	public float m_WPArrivingTreshold;
	public int m_RoadMapIndex;
	public int m_RoadMapIndexToDownward;
	public int m_RoadMapIndexToUpward;
	/// <summary>
	/// A lane percentage of p maps to p/2 at a fork, since Lerp(-0.5, 0.5, InverseLerp(-1, 1, p))
	/// reduces to p/2.
	/// </summary>
	private float m_MinPositionPercentageAtCross = -0.5f;
	private float m_MaxPositionPercentageAtCross = 0.5f;
	/// <summary>
	/// Height added to the target position so the enemy aims slightly above the waypoint.
	/// </summary>
	private float m_GroundClearange = 0.025f;
	private bool m_CriticalFireBall = false;
	private Transform m_OperandFireBallTransform;
	/// <summary>
	/// Compared against squared distances, so this radius is about 36 units; 130 below is about
	/// 11.4 units.
	/// </summary>
	private float m_FireBallCriticalDistance = 1300f;
	private bool m_CriticalTrap = false;
	private Transform m_OperandTrapTransform;
	private float m_TrapCriticalDistance = 130f;
	private Transform m_OperandEnemyTransform;
	private EnemyBase m_OperandEnemy;
	private float m_EnemyCriticalDistance = 130f;
	private MapEntryType m_OperandMapEntryType;
	public bool m_IsRoadLimitSetted = false;
	private Vector3 m_NextWPLeftLimit;
	private Vector3 m_NextWPRightLimit;
	private Vector3 m_PrevWPLeftLimit;
	private Vector3 m_PrevWPRightLimit;
	private Vector3 m_LeftLimitOrientation;
	private Vector3 m_RightLimitOrientation;
	private RoadLimit m_RoadLimitAt;
	private Vector3 m_VectorFromRoadLimitToEnemy;
	private float m_RoadLimitCheckValue;
	private Vector2 m_PrevWPPosTwoDimension;
	private Vector2 m_NextWPPosTwoDimension;
	private Vector2 m_EnemyPosTwoDimension;
	private float m_ProjectionCheckValue;
	private Vector3 m_PosAtRoadLimit;
	private bool m_IsTurnBack = false;
	/// <summary>
	/// Degrees added past the edge direction so the enemy steers back into the road instead of
	/// running parallel to the edge.
	/// </summary>
	private float m_AdjustAngleAtRoadLimit = 10f;
	/// <summary>
	/// Facing more than this many degrees off the road direction counts as turning back; its
	/// cosine, about 0.707, is the threshold used.
	/// </summary>
	private float m_TurnBackAngleTreshold = 45f;
	private float m_TurnBackPercentageChange = 0.5f;
	private Vector3 m_LookPosition;
	public Vector3 m_MoveDirection;
	public bool m_IsFleeActivated;
	public virtual void Start() 
	{
		// Move calls Start again when MY_TRANSFORM is still null, so this must stay safe to run
		// twice.
		MY_TRANSFORM = transform;
		m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
	}
	/// <summary>
	/// The selected move and rotate speeds are pushed into EnemyBase, which Go reads, so a speed
	/// set only takes effect through this method.
	/// </summary>
	public void ChangeSpeedSet(SpeedSet sSet)
	{
		if(sSet == SpeedSet.Default)
		{
			m_MoveSpeed = m_DefaultMoveSpeed;
			m_RotateSpeed = m_DefaultRotateSpeed;
		}
		else if(sSet == SpeedSet.RoadLimit)
		{
			m_MoveSpeed = m_DefaultMoveSpeed;
			m_RotateSpeed = m_FastRotateSpeed;
		}
		else if(sSet == SpeedSet.TurnBack)
		{
			m_MoveSpeed = m_SlowMoveSpeed;
			m_RotateSpeed = m_FastRotateSpeed;
		}
		else if(sSet == SpeedSet.Charge)
		{
			m_MoveSpeed = m_FastMoveSpeed;
			m_RotateSpeed = m_FastRotateSpeed;
		}
		m_EnemyBase.m_MoveSpeed = m_MoveSpeed;
		m_EnemyBase.m_RotateSpeed = m_RotateSpeed;
	}
	/// <summary>
	/// Projects the offset from the next waypoint onto that waypoint's forward axis; e.g. moving
	/// forward, forward (0,0,1), enemy 0.6 units ahead and threshold 0.5 gives 0.6 &gt;= 0.5, so it
	/// has arrived.
	/// </summary>
	public virtual bool CheckArrivingToNextWP()
	{
		m_VectorFromNextWPToMe = MY_TRANSFORM.position - m_EnemyBase.m_NextWPTransform.position;
		if(m_EnemyBase.m_IsMovingForwardDirection == true)
		{
			if(Vector3.Dot(m_EnemyBase.m_NextWPTransform.forward, m_VectorFromNextWPToMe) >= m_WPArrivingTreshold)
				return true;
			else
				return false;
		}
		else
		{
			// Moving backward the test flips, so arrival means being at or below the threshold
			// along the waypoint's forward.
			if(Vector3.Dot(m_EnemyBase.m_NextWPTransform.forward, m_VectorFromNextWPToMe) <= m_WPArrivingTreshold)
				return true;
			else
				return false;
		}
	}
	public void SetNewNextWP()
	{
		// The waypoint just reached becomes the previous one before the new next waypoint is
		// picked from m_PreviousWp.
		m_EnemyBase.PreviousWPTransform = m_EnemyBase.m_NextWPTransform;
		if(m_EnemyBase.m_IsMovingForwardDirection == true)
		{
			// When the previous waypoint's own predecessor forks into two, the nearer of the two
			// fork branches becomes the previous waypoint, and the next is the first successor.
			if(m_EnemyBase.m_PreviousWp.m_PreviousWayPointScript.m_NextWayPoints.Length == 2)
			{
				if((MY_TRANSFORM.position - m_EnemyBase.m_PreviousWp.m_PreviousWayPointScript.m_NextWayPoints[0].position).sqrMagnitude <= (MY_TRANSFORM.position - m_EnemyBase.m_PreviousWp.m_PreviousWayPointScript.m_NextWayPoints[1].position).sqrMagnitude)
				{
					m_EnemyBase.PreviousWPTransform = m_EnemyBase.m_PreviousWp.m_PreviousWayPointScript.m_NextWayPoints[0];
					m_EnemyBase.NextWPTransform = m_EnemyBase.m_PreviousWp.m_NextWayPoints[0];
				}
				else
				{
					m_EnemyBase.PreviousWPTransform = m_EnemyBase.m_PreviousWp.m_PreviousWayPointScript.m_NextWayPoints[1];
					m_EnemyBase.NextWPTransform = m_EnemyBase.m_PreviousWp.m_NextWayPoints[0];
				}
			}
			else if(m_EnemyBase.m_PreviousWp.m_NextWayPoints.Length == 2 && m_EnemyBase.m_PositionPercentage < 0f ||
					m_EnemyBase.m_PreviousWp.m_NextWayPoints.Length == 1)
			{
				m_EnemyBase.NextWPTransform = m_EnemyBase.m_PreviousWp.m_NextWayPoints[0];
			}
			else if(m_EnemyBase.m_PreviousWp.m_NextWayPoints.Length == 2 && m_EnemyBase.m_PositionPercentage >= 0f)
			{
				m_EnemyBase.NextWPTransform = m_EnemyBase.m_PreviousWp.m_NextWayPoints[1];
			}
		}
		else
		{
			// Moving backward, the next target is simply the previous waypoint's predecessor.
			m_EnemyBase.NextWPTransform = m_EnemyBase.m_PreviousWp.m_PreviousWayPoint;
		}
	}
	public void ClearRoadMap()
	{
		// Assumes m_RoadMapSortingNumbers is at least as long as m_RoadMap.
		for(int i = 0; i < m_EnemyBase.m_RoadMap.Length; ++i)
        {
            m_EnemyBase.m_RoadMap[i] = 0;
			m_EnemyBase.m_RoadMapSortingNumbers[i] = 0;
        }
	}
	/// <summary>
	/// Marks cells blocked by fireballs with 2; returns true whenever the pool has any active
	/// fireball, even if none were close enough to be marked.
	/// </summary>
	public bool CheckFireBalls()
	{
		if(ObjectPool.m_ActiveFireBalls.Count == 0)
			return false;
		
		foreach(FireBall fireBall in ObjectPool.m_ActiveFireBalls)
		{
			// Skips fireballs whose target waypoint lies behind the next waypoint in travel order,
			// judged by sorting number on the same parent and by the reverse comparison on a
			// different parent.
			if(m_EnemyBase.m_IsMovingForwardDirection == true)
			{
				if(fireBall.m_TargetWPTransform.parent == m_EnemyBase.m_NextWPTransform.parent && fireBall.m_TargetWP.m_SortingNumber < m_EnemyBase.m_NextWP.m_SortingNumber ||
				fireBall.m_TargetWPTransform.parent != m_EnemyBase.m_NextWPTransform.parent && fireBall.m_TargetWP.m_SortingNumber > m_EnemyBase.m_NextWP.m_SortingNumber)
				continue;
			}
			else
			{
				if(fireBall.m_TargetWPTransform.parent == m_EnemyBase.m_NextWPTransform.parent && fireBall.m_TargetWP.m_SortingNumber > m_EnemyBase.m_NextWP.m_SortingNumber ||
				fireBall.m_TargetWPTransform.parent != m_EnemyBase.m_NextWPTransform.parent && fireBall.m_TargetWP.m_SortingNumber < m_EnemyBase.m_NextWP.m_SortingNumber)
				continue;
			}
			m_OperandFireBallTransform = fireBall.transform;
			// Squared distance against the squared radius, avoiding a square root.
			if((m_OperandFireBallTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_FireBallCriticalDistance)
			{
				// Example: a fireball at percentage -0.34 gives round(-3.4) = -3, so cell 7.
				m_RoadMapIndex = 10 +  (Mathf.RoundToInt(fireBall.m_PositionPercentage * 10));
				m_RoadMapIndex = Mathf.Clamp(m_RoadMapIndex, 0, m_EnemyBase.m_RoadMap.Length - 1);
				if(CheckMapIndex(m_RoadMapIndex, fireBall.m_TargetWP.m_SortingNumber) == true)
				{
					m_EnemyBase.m_RoadMap[m_RoadMapIndex] = 2;
					m_EnemyBase.m_RoadMapSortingNumbers[m_RoadMapIndex] = fireBall.m_TargetWP.m_SortingNumber;
				}

				// Marks the fireball's cell plus about AvoidDistance*10 cells on each side;
				// AvoidDistance 0.3 marks cells index-3 to index+3, clipped at the array ends.
				for(int i = 1; i < (fireBall.m_AvoidDistance * 10) + 1; ++i)
				{
					if(m_RoadMapIndex + i <= m_EnemyBase.m_RoadMap.Length - 1 && CheckMapIndex(m_RoadMapIndex + i, fireBall.m_TargetWP.m_SortingNumber) == true)
					{
						m_EnemyBase.m_RoadMap[m_RoadMapIndex + i] = 2;
						m_EnemyBase.m_RoadMapSortingNumbers[m_RoadMapIndex + i] = fireBall.m_TargetWP.m_SortingNumber;
					}
					if(m_RoadMapIndex - i >= 0 && CheckMapIndex(m_RoadMapIndex - i, fireBall.m_TargetWP.m_SortingNumber) == true)
					{
						m_EnemyBase.m_RoadMap[m_RoadMapIndex - i] = 2;
						m_EnemyBase.m_RoadMapSortingNumbers[m_RoadMapIndex - i] = fireBall.m_TargetWP.m_SortingNumber;
					}
				}	
			}
		}
		return true;
	}
	/// <summary>
	/// Same marking as CheckFireBalls with value 3, including returning true whenever any trap is
	/// active.
	/// </summary>
	public bool CheckTraps()
	{
		if(ObjectPool.m_ActiveTraps.Count == 0)
			return false;
		foreach(Trap trap in ObjectPool.m_ActiveTraps)
		{
			if(m_EnemyBase.m_IsMovingForwardDirection == true)
			{
				// Null traps or traps without a waypoint are skipped before their fields are read.
				if(trap != null && trap.WPTransform != null && trap.gameObject != null)
				{
					// && binds tighter than ||, so activeSelf only guards the same-parent clause.
					if(trap.gameObject.activeSelf == true && trap.WPTransform.parent == m_EnemyBase.m_NextWPTransform.parent && trap.m_WP.m_SortingNumber < m_EnemyBase.m_NextWP.m_SortingNumber ||
					trap.WPTransform.parent != m_EnemyBase.m_NextWPTransform.parent && trap.m_WP.m_SortingNumber > m_EnemyBase.m_NextWP.m_SortingNumber)
					continue;
				}
				else
					continue;
			}
			else
			{
				if(trap != null && trap.WPTransform != null && trap.gameObject != null)
				{
					if(trap.WPTransform.parent == m_EnemyBase.m_NextWPTransform.parent && trap.m_WP.m_SortingNumber > m_EnemyBase.m_NextWP.m_SortingNumber ||
					trap.WPTransform.parent != m_EnemyBase.m_NextWPTransform.parent && trap.m_WP.m_SortingNumber < m_EnemyBase.m_NextWP.m_SortingNumber)
					continue;
				}
				else
					continue;
			}
			m_OperandTrapTransform = trap.transform;
			if((m_OperandTrapTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_TrapCriticalDistance)
			{
				m_RoadMapIndex = 10 +  (Mathf.RoundToInt(trap.m_PositionPercentage * 10));
				m_RoadMapIndex = Mathf.Clamp(m_RoadMapIndex, 0, m_EnemyBase.m_RoadMap.Length - 1);
				if(CheckMapIndex(m_RoadMapIndex, trap.m_WP.m_SortingNumber) == true)
				{
					m_EnemyBase.m_RoadMap[m_RoadMapIndex] = 3;
					m_EnemyBase.m_RoadMapSortingNumbers[m_RoadMapIndex] = trap.m_WP.m_SortingNumber;
				}

				for(int i = 1; i < (trap.m_AvoidDistance * 10) + 1; ++i)
				{
					if(m_RoadMapIndex + i <= m_EnemyBase.m_RoadMap.Length - 1 && CheckMapIndex(m_RoadMapIndex + i, trap.m_WP.m_SortingNumber) == true)
					{
						m_EnemyBase.m_RoadMap[m_RoadMapIndex + i] = 3;
						m_EnemyBase.m_RoadMapSortingNumbers[m_RoadMapIndex + i] = trap.m_WP.m_SortingNumber;
					}
					if(m_RoadMapIndex - i >= 0 && CheckMapIndex(m_RoadMapIndex - i, trap.m_WP.m_SortingNumber) == true)
					{
						m_EnemyBase.m_RoadMap[m_RoadMapIndex - i] = 3;
						m_EnemyBase.m_RoadMapSortingNumbers[m_RoadMapIndex - i] = trap.m_WP.m_SortingNumber;
					}
				}	
			}
		}
		return true;
	}
	/// <summary>
	/// Decides whether a hazard may write a cell: enemy cells are never overwritten, free cells
	/// always are, and otherwise the hazard with the lower sorting number wins moving forward, the
	/// higher one moving backward.
	/// </summary>
	private bool CheckMapIndex(int mapIndex, int operandSortingNumber)
	{
		m_OperandMapEntryType = (MapEntryType)m_EnemyBase.m_RoadMap[mapIndex];
		if(m_OperandMapEntryType == MapEntryType.Enemy)
			return false;
		if(m_OperandMapEntryType == MapEntryType.None)
			return true;

		if(m_EnemyBase.m_IsMovingForwardDirection == true)
		{
			if(m_EnemyBase.m_RoadMapSortingNumbers[mapIndex] > operandSortingNumber)
				return true;
			else
				return false;
		}
		else
		{
			if(m_EnemyBase.m_RoadMapSortingNumbers[mapIndex] < operandSortingNumber)
				return true;
			else
				return false;
		}
	}
	/// <summary>
	/// Collects the nearest other enemies into m_NearEnemies in order of distance and marks cells
	/// around each close one with 1, overwriting any hazard mark.
	/// </summary>
	public void CheckNearEnemies()
	{
		// Without a current tile there is nothing to search, and the previous road-map contents
		// remain cleared.
		if(m_EnemyBase.m_CurrentTile == null)
			return;
		
		for(int i = 0; i < m_EnemyBase.m_NearEnemies.Length; ++i)
		{
			m_EnemyBase.m_NearEnemies[i] = null;
		}
		CheckNearEnemiesOnTile(m_EnemyBase.m_CurrentTile);

		// Neighbour tiles are only searched if the current tile did not fill the first
		// m_NearEnemyCount slots; m_NearEnemyCount must be between 1 and the array length.
		if(m_EnemyBase.m_NearEnemies[m_EnemyBase.m_NearEnemyCount - 1] == null)
		{
			if(m_EnemyBase.m_IsMovingForwardDirection == true)
			{
				for(int i = 0; i < m_EnemyBase.m_CurrentTile.m_NextTiles.Length; ++i)
				{
					if(m_EnemyBase.m_CurrentTile.m_NextTiles[i] != null)
						CheckNearEnemiesOnTile(m_EnemyBase.m_CurrentTile.m_NextTiles[i]);
				}
			}
			else
				CheckNearEnemiesOnTile(m_EnemyBase.m_CurrentTile.m_PreviousTile);
		}

		for(int i = 0; i < m_EnemyBase.m_NearEnemies.Length; ++i)
		{
			if(m_EnemyBase.m_NearEnemies[i] != null)
			{
				m_OperandEnemyTransform = m_EnemyBase.m_NearEnemies[i];
				// Assumes each near-enemy transform carries an EnemyBase.
				m_OperandEnemy = m_EnemyBase.m_NearEnemies[i].GetComponent<EnemyBase>();
				if((m_OperandEnemyTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_EnemyCriticalDistance)
				{
					m_RoadMapIndex = 10 +  (Mathf.RoundToInt(m_OperandEnemy.m_PositionPercentage * 10));
					m_RoadMapIndex = Mathf.Clamp(m_RoadMapIndex, 0, m_EnemyBase.m_RoadMap.Length - 1);
					m_EnemyBase.m_RoadMap[m_RoadMapIndex] = 1;
				
					// The loop starts at j = 0, so the centre cell is written again;
					// SafetyDistance 0.2 marks index-1 to index+1.
					for(int j = 0; j < m_EnemyBase.m_SafetyDistance * 10; ++j)
					{
						if(m_RoadMapIndex + j <= m_EnemyBase.m_RoadMap.Length - 1)
							m_EnemyBase.m_RoadMap[m_RoadMapIndex + j] = 1;
						if(m_RoadMapIndex - j >= 0)
							m_EnemyBase.m_RoadMap[m_RoadMapIndex - j] = 1;
					}
				}
			}
		}
	}
	/// <summary>
	/// On the enemy's own tile only enemies level with or ahead of it (by next-waypoint sorting
	/// number in travel order) count; on any other tile every enemy counts.
	/// </summary>
	private void CheckNearEnemiesOnTile(Tile tile)
	{
		if(tile == null)
			return;
		if(tile != m_EnemyBase.m_CurrentTile)
		{
			foreach(EnemyBase enemy in tile.m_EnemiesOnTile){ AddingEnemyToNearEnemies(enemy); }
		}
		else
		{
			if(m_EnemyBase.m_IsMovingForwardDirection == true)
			{
				foreach(EnemyBase enemy in tile.m_EnemiesOnTile)
				{
					// The forward branch reads each enemy's m_NextWP without a null check, unlike
					// the backward branch.
					if(enemy != m_EnemyBase && enemy.m_NextWP.m_SortingNumber >= m_EnemyBase.m_NextWP.m_SortingNumber){ AddingEnemyToNearEnemies(enemy); }
				}
			}
			else
			{
				foreach(EnemyBase enemy in tile.m_EnemiesOnTile)
				{
					if(enemy != m_EnemyBase && enemy.m_NextWP != null && m_EnemyBase.m_NextWP != null && enemy.m_NextWP.m_SortingNumber <= m_EnemyBase.m_NextWP.m_SortingNumber){ AddingEnemyToNearEnemies(enemy); }
				}
			}
		}
	}
	/// <summary>
	/// Inserts the enemy into m_NearEnemies keeping it sorted nearest first; a closer enemy shifts
	/// later entries down and the last one falls off, while one farther than a full list is
	/// dropped.
	/// </summary>
	private void AddingEnemyToNearEnemies(EnemyBase enemy)
	{
		m_OperandEnemyTransform = enemy.transform;
		for(int i = 0; i < m_EnemyBase.m_NearEnemies.Length; ++i)
		{
			if(m_EnemyBase.m_NearEnemies[i] != null)
			{
				if((m_EnemyBase.m_NearEnemies[i].position - MY_TRANSFORM.position).sqrMagnitude > (m_OperandEnemyTransform.position - MY_TRANSFORM.position).sqrMagnitude)
				{
					// Shifts from the end toward i, copying each slot from the one before it, then
					// writes the new enemy into slot i.
					for(int j = m_EnemyBase.m_NearEnemies.Length - 1; j >= i; --j)
					{
						if(j != i)
						{
							m_EnemyBase.m_NearEnemies[j] = m_EnemyBase.m_NearEnemies[j - 1];
						}
						else
						{
							m_EnemyBase.m_NearEnemies[j] = m_OperandEnemyTransform;
						}
					}	
					break;
				}
			}
			else
			{
				m_EnemyBase.m_NearEnemies[i] = m_OperandEnemyTransform;
				break;
			}
		}
	}
	/// <summary>
	/// Keeps the current lane if its cell is free; otherwise searches outward one cell at a time,
	/// checking the lower cell first, so ties go toward the negative side.
	/// </summary>
	public virtual void FindSuitablePositionOnRoadMap()
	{
		m_RoadMapIndex = 10 +  (Mathf.RoundToInt(m_EnemyBase.m_PositionPercentage * 10));
		m_RoadMapIndex = Mathf.Clamp(m_RoadMapIndex, 0, m_EnemyBase.m_RoadMap.Length - 1);
		if(m_EnemyBase.m_RoadMap[m_RoadMapIndex] == 0)
			return;

		m_RoadMapIndexToDownward = m_RoadMapIndex;
		m_RoadMapIndexToUpward = m_RoadMapIndex;
		// Runs until both searches reach the array ends; if no free cell exists the percentage is
		// left unchanged.
		while(m_RoadMapIndexToDownward > 0 || m_RoadMapIndexToUpward < m_EnemyBase.m_RoadMap.Length - 1)
		{
			m_RoadMapIndexToDownward--;
			m_RoadMapIndexToUpward++;
			if(m_RoadMapIndexToDownward >= 0 && m_EnemyBase.m_RoadMap[m_RoadMapIndexToDownward] == 0)
			{
				// Converts the cell back to a percentage: cell 12 gives (12 - 10) * 0.1 = 0.2.
				m_EnemyBase.m_PositionPercentage = (m_RoadMapIndexToDownward - 10) * 0.1f;
				return;
			}
			if(m_RoadMapIndexToUpward <= m_EnemyBase.m_RoadMap.Length - 1 && m_EnemyBase.m_RoadMap[m_RoadMapIndexToUpward] == 0)
			{
				m_EnemyBase.m_PositionPercentage = (m_RoadMapIndexToUpward - 10) * 0.1f;
				return;
			}
		}
	}
	/// <summary>
	/// Builds the left and right edge segments between the previous and next waypoints;
	/// m_IsRoadLimitSetted records whether CheckRoadLimits may use them.
	/// </summary>
	public void SetRoadLimits()
	{
		// A missing previous waypoint is recovered from the next waypoint's neighbours; without a
		// next waypoint limits are turned off.
		if(m_EnemyBase.m_NextWP == null || m_EnemyBase.m_PreviousWp == null)
		{
			if(m_EnemyBase.m_NextWP != null && m_EnemyBase.m_PreviousWp == null)
			{
				if(m_EnemyBase.m_IsMovingForwardDirection == true)
				{
					if(m_EnemyBase.m_NextWP.m_PreviousWayPointScript != null)
						m_EnemyBase.m_PreviousWp = m_EnemyBase.m_NextWP.m_PreviousWayPointScript;
					else
					{
						m_IsRoadLimitSetted = false;
						return;
					}
				}
				else
				{
					if(m_EnemyBase.m_NextWP.m_NextWayPointScripts[0] != null)
						m_EnemyBase.m_PreviousWp = m_EnemyBase.m_NextWP.m_NextWayPointScripts[0];
					else
					{
						m_IsRoadLimitSetted = false;
						return;
					}
				}
			}
			else
			{
				m_IsRoadLimitSetted = false;
				return;
			}
		}
		// Next to a fork the road has no single edge, so limits are turned off there.
		if(m_EnemyBase.m_IsMovingForwardDirection == true && m_EnemyBase.m_PreviousWp.m_NextWayPoints.Length == 2 ||
		m_EnemyBase.m_IsMovingForwardDirection == false && m_EnemyBase.m_NextWP != null && m_EnemyBase.m_NextWP.m_NextWayPoints.Length == 2)
		{
			m_IsRoadLimitSetted = false;
			return;
		}
		m_IsRoadLimitSetted = true;
		if(m_EnemyBase.m_IsMovingForwardDirection == true)
		{
			// Each edge point is the waypoint moved half the road width along its right axis;
			// moving backward the sides swap so left and right follow the direction of travel.
			m_NextWPLeftLimit = m_EnemyBase.m_NextWPTransform.position + (m_EnemyBase.m_NextWP.m_RoadWith * 0.5f * -m_EnemyBase.m_NextWPTransform.right);
			m_NextWPRightLimit = m_EnemyBase.m_NextWPTransform.position + (m_EnemyBase.m_NextWP.m_RoadWith * 0.5f * m_EnemyBase.m_NextWPTransform.right);
			m_PrevWPLeftLimit = m_EnemyBase.m_PreviousWpTransform.position + (m_EnemyBase.m_PreviousWp.m_RoadWith * 0.5f * -m_EnemyBase.m_PreviousWpTransform.right);
			m_PrevWPRightLimit = m_EnemyBase.m_PreviousWpTransform.position + (m_EnemyBase.m_PreviousWp.m_RoadWith * 0.5f * m_EnemyBase.m_PreviousWpTransform.right);
			m_LeftLimitOrientation = m_NextWPLeftLimit - m_PrevWPLeftLimit;
			m_RightLimitOrientation = m_NextWPRightLimit - m_PrevWPRightLimit;
		}
		else
		{
			m_NextWPLeftLimit = m_EnemyBase.m_NextWPTransform.position + (m_EnemyBase.m_NextWP.m_RoadWith * 0.5f * m_EnemyBase.m_NextWPTransform.right);
			m_NextWPRightLimit = m_EnemyBase.m_NextWPTransform.position + (m_EnemyBase.m_NextWP.m_RoadWith * 0.5f * -m_EnemyBase.m_NextWPTransform.right);
			m_PrevWPLeftLimit = m_EnemyBase.m_PreviousWpTransform.position + (m_EnemyBase.m_PreviousWp.m_RoadWith * 0.5f * m_EnemyBase.m_PreviousWpTransform.right);
			m_PrevWPRightLimit = m_EnemyBase.m_PreviousWpTransform.position + (m_EnemyBase.m_PreviousWp.m_RoadWith * 0.5f * -m_EnemyBase.m_PreviousWpTransform.right);
			m_LeftLimitOrientation = m_NextWPLeftLimit - m_PrevWPLeftLimit;
			m_RightLimitOrientation = m_NextWPRightLimit - m_PrevWPRightLimit;
		}
	}
	/// <summary>
	/// Tests which side of each edge line the enemy is on using the 2D cross product in the XZ
	/// plane.
	/// </summary>
	public bool CheckRoadLimits()
	{
		if(m_IsRoadLimitSetted == false)
		{
			m_RoadLimitAt = RoadLimit.None;
			return false;
		}
		m_VectorFromRoadLimitToEnemy = MY_TRANSFORM.position - m_PrevWPLeftLimit;
		// Example: edge direction (0,0,1) and enemy 1 unit toward -x of the left edge gives (-1*1)
		// - (0*0) = -1 < 0, so it is past the left edge.
		m_RoadLimitCheckValue = (m_VectorFromRoadLimitToEnemy.x * m_LeftLimitOrientation.z) - (m_LeftLimitOrientation.x * m_VectorFromRoadLimitToEnemy.z);
		if(m_RoadLimitCheckValue < 0f)
		{
			m_RoadLimitAt = RoadLimit.Left;
			return true;
		}
		m_VectorFromRoadLimitToEnemy = MY_TRANSFORM.position - m_PrevWPRightLimit;
		m_RoadLimitCheckValue = (m_VectorFromRoadLimitToEnemy.x * m_RightLimitOrientation.z) - (m_RightLimitOrientation.x * m_VectorFromRoadLimitToEnemy.z);
		// For the right edge the sign flips: an enemy 1 unit toward +x gives +1 > 0.
		if(m_RoadLimitCheckValue > 0f)
		{
			m_RoadLimitAt = RoadLimit.Right;
			return true;
		}
		m_RoadLimitAt = RoadLimit.None;
		return false;
	}
	/// <summary>
	/// Moves the enemy onto the crossed edge by projecting its XZ position onto the edge line,
	/// keeping its own height; only meaningful after CheckRoadLimits returned true.
	/// </summary>
	public void SetPositionToRoadLimit()
	{
		if(m_RoadLimitAt == RoadLimit.Left)
		{
			m_PrevWPPosTwoDimension.x = m_PrevWPLeftLimit.x;
			m_PrevWPPosTwoDimension.y = m_PrevWPLeftLimit.z;
			m_NextWPPosTwoDimension.x = m_NextWPLeftLimit.x;
			m_NextWPPosTwoDimension.y = m_NextWPLeftLimit.z;
		}
		else if(m_RoadLimitAt == RoadLimit.Right)
		{
			m_PrevWPPosTwoDimension.x = m_PrevWPRightLimit.x;
			m_PrevWPPosTwoDimension.y = m_PrevWPRightLimit.z;
			m_NextWPPosTwoDimension.x = m_NextWPRightLimit.x;
			m_NextWPPosTwoDimension.y = m_NextWPRightLimit.z;
		}
		m_EnemyPosTwoDimension.x = MY_TRANSFORM.position.x;
		m_EnemyPosTwoDimension.y = MY_TRANSFORM.position.z;
		m_ProjectionCheckValue = Vector2.Dot(m_NextWPPosTwoDimension - m_PrevWPPosTwoDimension, m_NextWPPosTwoDimension - m_PrevWPPosTwoDimension);
		// A zero-length edge segment would divide by zero, so the position is then left as is.
		if(m_ProjectionCheckValue >= float.Epsilon)
		{
			// Projection of point p onto the line through a with direction d: a + d * dot(p - a,
			// d) / dot(d, d).
			m_EnemyPosTwoDimension = (m_NextWPPosTwoDimension - m_PrevWPPosTwoDimension) * Vector2.Dot(m_EnemyPosTwoDimension - m_PrevWPPosTwoDimension, m_NextWPPosTwoDimension - m_PrevWPPosTwoDimension) / m_ProjectionCheckValue + m_PrevWPPosTwoDimension;
			m_PosAtRoadLimit.x = m_EnemyPosTwoDimension.x;
			m_PosAtRoadLimit.y = MY_TRANSFORM.position.y;
			m_PosAtRoadLimit.z = m_EnemyPosTwoDimension.y;
			MY_TRANSFORM.position = m_PosAtRoadLimit;
		}
	}
	/// <summary>
	/// Computes the target rotation by briefly turning the transform along the edge, then restores
	/// the current rotation so Go can lerp toward the target.
	/// </summary>
	public void SetRotationAtRoadLimit()
	{
		m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
		if(m_RoadLimitAt == RoadLimit.Left)
		{
			MY_TRANSFORM.LookAt(MY_TRANSFORM.position + m_LeftLimitOrientation);
			// Turns the adjust angle away from the edge, toward the inside of the road; the right
			// edge uses the negative angle.
			MY_TRANSFORM.Rotate(MY_TRANSFORM.up, m_AdjustAngleAtRoadLimit);
		}
		else if(m_RoadLimitAt == RoadLimit.Right)
		{
			MY_TRANSFORM.LookAt(MY_TRANSFORM.position + m_RightLimitOrientation);
			MY_TRANSFORM.Rotate(MY_TRANSFORM.up, -m_AdjustAngleAtRoadLimit);
		}
		m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;
		MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
	}
	/// <summary>
	/// Passing true forces forward movement; passing false restores the enemy's default direction.
	/// </summary>
	public virtual void ChangeMovingDirection(bool isFleeDirection)
	{
		if(isFleeDirection == true)
			m_EnemyBase.m_IsMovingForwardDirection = isFleeDirection;
		else
			m_EnemyBase.m_IsMovingForwardDirection = m_EnemyBase.m_DefaultMovingDirection;
	}
	public virtual void Move()
	{
		if(MY_TRANSFORM == null)
			Start();
		// Adjusts speeds, target rotation and edge clamping before Go applies them this frame.
		AdjustMoveParameters();
		Go();
	}
	public void AdjustMoveParameters()
	{
		// At an edge the enemy is snapped and steered along it and the turn-back check is skipped
		// for this frame.
		if(CheckRoadLimits() == true)
		{
			SetPositionToRoadLimit();
			SetRotationAtRoadLimit();
			ChangeSpeedSet(SpeedSet.RoadLimit);
		}
		else
		{
			CheckTurnBack();
			SetNewTargetRotation();
		}
	}
	/// <summary>
	/// Uses the same look-then-restore pattern as SetRotationAtRoadLimit, so only m_TargetRotation
	/// changes here.
	/// </summary>
	public void SetNewTargetRotation()
	{
		m_EnemyBase.m_CurrentRotation = MY_TRANSFORM.rotation;
        // Normal enemies aim at the target with their own height so they stay level; other types
        // also pitch toward the target's height.
        if(m_EnemyBase.m_EnemyType == EnemyType.Normal)
		{
			m_LookPosition.x = m_EnemyBase.m_TargetPosition.x;
			m_LookPosition.y = MY_TRANSFORM.position.y;
			m_LookPosition.z = m_EnemyBase.m_TargetPosition.z;
		}
		else
		{
			m_LookPosition = m_EnemyBase.m_TargetPosition;
		}
        MY_TRANSFORM.LookAt(m_LookPosition);
        m_EnemyBase.m_TargetRotation = MY_TRANSFORM.rotation;
        MY_TRANSFORM.rotation = m_EnemyBase.m_CurrentRotation;
	}
	/// <summary>
	/// Turns the chosen lane percentage into a world target beside the next waypoint.
	/// </summary>
	public void SetNewTargetPosition()
	{
		if(m_EnemyBase.m_NextWP == null)
			return;
		if(m_EnemyBase.m_IsMovingForwardDirection == true)
		{
			// At a fork the percentage is halved on every call, e.g. 0.8 becomes 0.4.
			if(m_EnemyBase.m_PreviousWpTransform != null && m_EnemyBase.m_PreviousWp.m_NextWayPoints != null && m_EnemyBase.m_PreviousWp.m_NextWayPoints.Length == 2)
				m_EnemyBase.m_PositionPercentage = Mathf.Lerp(m_MinPositionPercentageAtCross, m_MaxPositionPercentageAtCross, Mathf.InverseLerp(-1f, 1f, m_EnemyBase.m_PositionPercentage));
		}
		else
		{
			if(m_EnemyBase.m_NextWP != null && m_EnemyBase.m_NextWP.m_NextWayPoints != null && m_EnemyBase.m_NextWP.m_NextWayPoints.Length == 2)
				m_EnemyBase.m_PositionPercentage = Mathf.Lerp(m_MinPositionPercentageAtCross, m_MaxPositionPercentageAtCross, Mathf.InverseLerp(-1f, 1f, m_EnemyBase.m_PositionPercentage));
		}
		// Example: road width 4 and percentage 0.5 put the target 1 unit along the waypoint's
		// right axis, raised by the ground clearance.
		m_EnemyBase.m_TargetPosition = m_EnemyBase.m_NextWPTransform.right;
		m_EnemyBase.m_TargetPosition *= (m_EnemyBase.m_PositionPercentage * m_EnemyBase.m_NextWP.m_RoadWith * 0.5f);
		m_EnemyBase.m_TargetPosition += m_EnemyBase.m_NextWPTransform.position;
		m_EnemyBase.m_TargetPosition.y += m_GroundClearange;
	}
	/// <summary>
	/// Translate uses local space, so forward plus the avoidance vector is relative to the enemy's
	/// facing.
	/// </summary>
	public virtual void Go()
	{
		m_MoveDirection = Vector3.forward + m_EnemyBase.m_AvoidanceVector;
		MY_TRANSFORM.rotation = Quaternion.Lerp(MY_TRANSFORM.rotation, m_EnemyBase.m_TargetRotation, Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_RotateSpeed);
		MY_TRANSFORM.Translate(m_MoveDirection * Time.deltaTime * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_MoveSpeed);
		// The avoidance vector is cleared after use, so it has to be set again before every Go to
		// have any effect.
		m_EnemyBase.m_AvoidanceVector = Vector3.zero;
	}
	/// <summary>
	/// Detects the enemy facing too far from the road direction and slows it while it turns,
	/// restoring default speed once it is aligned again.
	/// </summary>
	public void CheckTurnBack()
	{
		if(m_EnemyBase.m_NextWPTransform == null)
			return;
		
		if(m_EnemyBase.m_IsMovingForwardDirection == true)
		{
			// A pending flee request also starts a turn back, and it is consumed here.
			if(m_IsFleeActivated == true || m_IsTurnBack == false && Vector3.Dot(MY_TRANSFORM.forward, m_EnemyBase.m_NextWPTransform.forward) <= Mathf.Cos(m_TurnBackAngleTreshold * Mathf.Deg2Rad))
			{
				m_IsFleeActivated = false;
				m_IsTurnBack = true;

				// Shifts the lane 0.5 toward the centre: 0.8 becomes 0.3, and -0.2 becomes 0.3.
				if(m_EnemyBase.m_PositionPercentage >= 0f)
					m_EnemyBase.m_PositionPercentage -= m_TurnBackPercentageChange;
				else
					m_EnemyBase.m_PositionPercentage += m_TurnBackPercentageChange;
				ChangeSpeedSet(SpeedSet.TurnBack);
			}
			else if(m_IsTurnBack == true && Vector3.Dot(MY_TRANSFORM.forward, m_EnemyBase.m_NextWPTransform.forward) > Mathf.Cos(m_TurnBackAngleTreshold * Mathf.Deg2Rad))
			{
				m_IsTurnBack = false;
				ChangeSpeedSet(SpeedSet.Default);
				SetNewTargetPosition();
			}
		}
		else
		{
			// Moving backward the enemy should face against the waypoint forward, so the tests use
			// the negative cosine.
			if(m_IsTurnBack == false && Vector3.Dot(MY_TRANSFORM.forward, m_EnemyBase.m_NextWPTransform.forward) >= -Mathf.Cos(m_TurnBackAngleTreshold * Mathf.Deg2Rad))
			{
				m_IsTurnBack = true;
				// Aims one unit to the enemy's left when it is on the waypoint's right side,
				// otherwise one unit to its right.
				if(Vector3.Dot(m_EnemyBase.m_NextWPTransform.right, MY_TRANSFORM.position - m_EnemyBase.m_NextWPTransform.position) > 0f)
					m_EnemyBase.m_TargetPosition = MY_TRANSFORM.position + -MY_TRANSFORM.right;
				else
					m_EnemyBase.m_TargetPosition = MY_TRANSFORM.position + MY_TRANSFORM.right;
				ChangeSpeedSet(SpeedSet.TurnBack);
			}
			else if(m_IsTurnBack == true && Vector3.Dot(MY_TRANSFORM.forward, m_EnemyBase.m_NextWPTransform.forward) < -Mathf.Cos(m_TurnBackAngleTreshold * Mathf.Deg2Rad))
			{
				m_IsTurnBack = false;
				ChangeSpeedSet(SpeedSet.Default);
				SetNewTargetPosition();
			}
		}
	}
	/// <summary>
	/// Runs once from Enter; when the next waypoint has not been reached, the road map was just
	/// cleared, so the current lane is kept and road limits keep their previous setting.
	/// </summary>
	public virtual void FirstStep()
	{
		ClearRoadMap();
		if(CheckArrivingToNextWP() == true)
		{
			SetNewNextWP();
			m_CriticalFireBall = CheckFireBalls();
			m_CriticalTrap = CheckTraps();
			// Enemies are only gathered when both checks returned false, which happens only when
			// the pools hold no active fireballs and no active traps.
			if(m_CriticalFireBall == false && m_CriticalTrap == false)
				CheckNearEnemies();
			FindSuitablePositionOnRoadMap();
			SetNewTargetPosition();
			SetRoadLimits();
		}
		else
		{
			FindSuitablePositionOnRoadMap();
			SetNewTargetPosition();
		}
	}
	public virtual void Enter() 
	{
		m_EnemyBase.m_Animation.CrossFade(m_WalkAnimation);
		FirstStep();
	}
	/// <summary>
	/// Order matters: advance the waypoint, rebuild the road map (hazards before enemies), choose a
	/// lane, build the target from it, then move toward it.
	/// </summary>
	public virtual void Execute()
	{
		if(CheckArrivingToNextWP() == true)
		{
			SetNewNextWP();
			SetRoadLimits();
		}
		ClearRoadMap();
		m_CriticalFireBall = CheckFireBalls();
		m_CriticalTrap = CheckTraps();
		if(m_CriticalFireBall == false && m_CriticalTrap == false)
			CheckNearEnemies();
		FindSuitablePositionOnRoadMap();
		SetNewTargetPosition();
		Move();
	}
	/// <summary>
	/// Clears road limits so the next Enter starts without edges until a waypoint is reached.
	/// </summary>
	public virtual void Exit()
	{
		m_IsRoadLimitSetted = false;
		m_CriticalFireBall = false;
		m_CriticalTrap = false;
	}
	public virtual GlobalVariables.AIStates CheckNextStateConditions()
	{
		// Squared distance, so m_AttackPreparationDistance is compared as a squared value.
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;
		// Passing the player takes priority over attack preparation.
		if(m_EnemyBase.CheckPlayerPassed() == true)
		{
			return GlobalVariables.AIStates.PlayerPassed;
		}
		else if(m_DistanceFromRunner <= m_EnemyBase.m_AttackPreparationDistance)
		{
			return GlobalVariables.AIStates.AttackPreparation;
		}
		else
			return GlobalVariables.AIStates.None;
	}
}
