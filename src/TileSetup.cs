/*
 * Turns a tile's child transforms, found by their "WP_" names, into a chain of WayPoint
 * components, then adds a Tile component that lists the junction points, the first and last
 * waypoints and every waypoint. SetupForLinearTile expects exactly one last waypoint and links a
 * single lane. SetupForJunctionTile expects exactly two and links a left lane and a right lane,
 * which both lead back into one shared trunk. The setup methods share the scratch fields _PrevWP,
 * _OperantWP and _OperantWPIndex. Each loop walks its indices downward and resets _PrevWP before
 * it starts.
 */
using UnityEngine;

public class TileSetup : MonoBehaviour
{
	public Transform m_TileTransform;
	private Tile _Tile;

	public Transform[] m_JunctionTransforms;

	/// <summary>
	/// Highest index of the shared trunk on a junction tile. Side waypoints carry higher indices
	/// plus an "L" or "R" suffix, and trunk waypoints carry none.
	/// </summary>
	public int m_InJunctionStartIndex;

	public Transform m_FirstWP;
	/// <summary>
	/// The length picks the layout: one entry for a linear tile, two for a junction tile. On a
	/// junction tile, entry 0 is the left lane and entry 1 is the right lane.
	/// </summary>
	public Transform[] m_LastWps;

	private WayPoint _PrevWP;
	private WayPoint _OperantWP;
	private WayPoint _NextWP;

	private int _OperantWPIndex;
	private string[] _OperantWPTransformName;

	/// <summary>
	/// Head of each branch, meaning the side waypoint just above the trunk. They are filled by
	/// SetupWaypointsOnSide and read by SetupWaypointAtJunction.
	/// </summary>
	private WayPoint _LeftFirstWP;
	private WayPoint _RightFirstWP;

	private char _NameSplitChar = '_';

	private string _WPPrefix = "WP_";
	/// <summary>
	/// Indices below 10 are padded with this digit, so index 7 is looked up as "WP_07" and index 12
	/// as "WP_12".
	/// </summary>
	private string _WPMidfix = "0";

	private float _RoadWith = 10;

	public void SetupForLinearTile()
	{
		Debug.Log(m_TileTransform.name);
		if (!SetupWaypointsForLinearTile())
		{
			Debug.Log("Seçilen Tile linear yapıya sahip değil");
			return;
		}
		// The Tile is added only after the waypoints exist, because the GetComponent calls below
		// read the WayPoint components that the setup just added.
		_Tile = m_TileTransform.gameObject.AddComponent<Tile>();

		_Tile.m_JunctionPoints = m_JunctionTransforms;

		_Tile.m_LastWayPoints = new WayPoint[m_LastWps.Length];

		for (int i = 0; i < m_LastWps.Length; i++)
			_Tile.m_LastWayPoints[i] = m_LastWps[i].GetComponent<WayPoint>();

		// Both fields hold the same array instance, so a change made through one is seen through
		// the other.
		_Tile.m_ReleatedWayPointsWithJunctionPoints = _Tile.m_LastWayPoints;

		_Tile.m_FirstWayPoint = m_FirstWP.GetComponent<WayPoint>();

		// Collected last so that it includes the WayPoint components added above.
		_Tile.m_AllWayPoints = m_TileTransform.GetComponentsInChildren<WayPoint>();
	}

	private bool SetupWaypointsForLinearTile()
	{
		if (m_LastWps.Length == 1)
		{
			_PrevWP = null;

			_OperantWPTransformName = m_LastWps[0].name.Split(_NameSplitChar);

			// Reads the index from the text after the first '_', so a last waypoint named "WP_07"
			// starts the walk at 7.
			_OperantWPIndex = int.Parse(_OperantWPTransformName[1]);

			// Walks from the last index down to 0. Each node's next link is the node handled in
			// the previous iteration, the one with a higher index. The links therefore run 0 → 1 →
			// … → last, and the last node gets no next link.
			while (_OperantWPIndex >= 0)
			{
				if (_OperantWPIndex >= 10)
					_OperantWP = m_TileTransform.FindChild(_WPPrefix + _OperantWPIndex).gameObject.AddComponent<WayPoint>();
				else
				{
					Debug.Log(_WPPrefix + _WPMidfix + _OperantWPIndex);
					_OperantWP = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + _OperantWPIndex).gameObject.AddComponent<WayPoint>();
				}
				// Two slots are kept so that a junction node can hold two branches. In a linear
				// chain only slot 0 is filled.
				_OperantWP.m_NextWayPointScripts = new WayPoint[2];

				if (_PrevWP != null)
				{
					_OperantWP.m_NextWayPointScripts[0] = _PrevWP;

					_OperantWP.m_NextWayPoints = new Transform[1];
					_OperantWP.m_NextWayPoints[0] = _PrevWP.transform;
				}

				// The previous link is found by name at index - 1. For example, 10 looks up
				// "WP_09" and 11 looks up "WP_10".
				if (_OperantWPIndex <= 10)
					_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + (_OperantWPIndex - 1));
				else
					_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + (_OperantWPIndex - 1));

				_OperantWP.m_SortingNumber = _OperantWPIndex;

				_OperantWP.m_RoadWith = _RoadWith;

				_PrevWP = _OperantWP;

				_OperantWPIndex--;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Bu fonksiyon bir Tile kavşak puanlarını ve algoritamasını ayarlar.
	/// </summary>
	public void SetupForJunctionTile()
	{
		if (!SetupWaypointsForJunctionTile())
		{
			Debug.Log("Şeçilen Tile kavşaklı yapıya sahip değil!!!.");
			return;
		}
		
		_Tile = m_TileTransform.gameObject.AddComponent<Tile>();
		_Tile.m_JunctionPoints = m_JunctionTransforms;

		_Tile.m_LastWayPoints = new WayPoint[m_LastWps.Length];

		for (int i = 0; i < m_LastWps.Length; i++)
			_Tile.m_LastWayPoints[i] = m_LastWps[i].GetComponent<WayPoint>();

		_Tile.m_ReleatedWayPointsWithJunctionPoints = _Tile.m_LastWayPoints;

		_Tile.m_FirstWayPoint = m_FirstWP.GetComponent<WayPoint>();

		_Tile.m_AllWayPoints = m_TileTransform.GetComponentsInChildren<WayPoint>();
	}

	private bool SetupWaypointsForJunctionTile()
	{
		if (m_LastWps.Length == 2)
		{
			_LeftFirstWP = null;
			_RightFirstWP = null;

			// Both sides must run before SetupWaypointAtJunction, because the trunk's top node
			// reads _LeftFirstWP and _RightFirstWP.
			SetupWaypointsOnSide("L");
			SetupWaypointsOnSide("R");

			SetupWaypointAtJunction();

			return true;
		}
		return false;
	}

	private void SetupWaypointAtJunction()
	{
		_PrevWP = null;

		_OperantWPIndex = m_InJunctionStartIndex;

		// Walks the trunk from m_InJunctionStartIndex down to 0, linking the nodes the same way as
		// the linear chain.
		while (_OperantWPIndex >= 0)
		{
			if (_OperantWPIndex >= 10)
				_OperantWP = m_TileTransform.FindChild(_WPPrefix + _OperantWPIndex).gameObject.AddComponent<WayPoint>();
			else
				_OperantWP = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + _OperantWPIndex).gameObject.AddComponent<WayPoint>();

			_OperantWP.m_NextWayPointScripts = new WayPoint[2];
			if (_PrevWP != null)
			{
				_OperantWP.m_NextWayPointScripts[0] = _PrevWP;

				_OperantWP.m_NextWayPoints = new Transform[1];
				_OperantWP.m_NextWayPoints[0] = _PrevWP.transform;
			}
			else
			{
				// Only the first node handled, the top of the trunk, has no _PrevWP. It gets two
				// next links, one to each branch head.
				_OperantWP.m_NextWayPoints = new Transform[] { _LeftFirstWP.transform, _RightFirstWP.transform };
				_OperantWP.m_NextWayPointScripts[0] = _LeftFirstWP;
				_OperantWP.m_NextWayPointScripts[1] = _RightFirstWP;
			}

			if (_OperantWPIndex <= 10)
				_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + (_OperantWPIndex - 1));
			else
				_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + (_OperantWPIndex - 1));

			_OperantWP.m_SortingNumber = _OperantWPIndex;

			_OperantWP.m_RoadWith = _RoadWith;

			_PrevWP = _OperantWP;

			_OperantWPIndex--;
		}
	}

	private void SetupWaypointsOnSide(string side)
	{
		if (m_LastWps.Length == 2)
		{
			_PrevWP = null;

			if (side == "L")
				_OperantWPTransformName = m_LastWps[0].name.Split(_NameSplitChar);
			else
				_OperantWPTransformName = m_LastWps[1].name.Split(_NameSplitChar);

			// Drops the one-character side suffix before parsing, so "WP_15L" gives "15L", then
			// "15", then 15.
			_OperantWPIndex = int.Parse(_OperantWPTransformName[1].Substring(0, _OperantWPTransformName[1].Length - 1));

			// Stops above m_InJunctionStartIndex, because the trunk indices belong to
			// SetupWaypointAtJunction.
			while (_OperantWPIndex > m_InJunctionStartIndex)
			{
				if (_OperantWPIndex >= 10)
					_OperantWP = m_TileTransform.FindChild(_WPPrefix + _OperantWPIndex + side).gameObject.AddComponent<WayPoint>();
				else
					_OperantWP = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + _OperantWPIndex + side).gameObject.AddComponent<WayPoint>();

				_OperantWP.m_NextWayPointScripts = new WayPoint[2];

				if (_PrevWP != null)
				{
					_OperantWP.m_NextWayPointScripts[0] = _PrevWP;

					_OperantWP.m_NextWayPoints = new Transform[1];
					_OperantWP.m_NextWayPoints[0] = _PrevWP.transform;
				}

				if (_OperantWPIndex <= 10)
				{
					// The lowest side node points back to the unsuffixed trunk waypoint. With a
					// start index of 5, "WP_06L" gets "WP_05" as its previous link, not "WP_05L".
					if ((_OperantWPIndex - 1) != m_InJunctionStartIndex)
						_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + (_OperantWPIndex - 1) + side);
					else
						_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + _WPMidfix + (_OperantWPIndex - 1));
				}
				else
				{
					if ((_OperantWPIndex - 1) != m_InJunctionStartIndex)
						_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + (_OperantWPIndex - 1) + side);
					else
						_OperantWP.m_PreviousWayPoint = m_TileTransform.FindChild(_WPPrefix + (_OperantWPIndex - 1));
				}
				
				_OperantWP.m_SortingNumber = _OperantWPIndex;

				_OperantWP.m_RoadWith = _RoadWith;

				_PrevWP = _OperantWP;

				// Remembers the lowest side node as that branch's head for the trunk link.
				if ((_OperantWPIndex - 1) == m_InJunctionStartIndex)
					if (side == "L")
						_LeftFirstWP = _OperantWP;
					else
						_RightFirstWP = _OperantWP;

				_OperantWPIndex--;
			}
		}
	}
}
