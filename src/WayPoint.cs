/*
 * Holds one node's links to its next and previous waypoints. At Start, it resolves the WayPoint
 * components behind m_NextWayPoints and m_PreviousWayPoint.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour
{
	public bool m_IsOccupied;
	public bool m_HasFireWall;
	public Transform[] m_NextWayPoints;
	public WayPoint[] m_NextWayPointScripts;
	public Transform m_PreviousWayPoint;
	public WayPoint m_PreviousWayPointScript;

	public int m_SortingNumber;
	public float m_RoadWith = 10;

	Vector3 left;
	Vector3 right;
	void Start()
	{
		// Fills m_NextWayPointScripts by matching index, so that array must be at least as long as
		// m_NextWayPoints.
		for (int i = 0; i < m_NextWayPoints.Length; i++)
		{
			m_NextWayPointScripts[i] = m_NextWayPoints[i].GetComponent<WayPoint>();
		}
		if (m_PreviousWayPoint != null)
			m_PreviousWayPointScript = m_PreviousWayPoint.GetComponent<WayPoint>();
	}

	void Update()
	{
	}
}
