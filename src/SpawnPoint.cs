/*
 * Component marking a spawn point with the waypoint it was last placed on.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    public WayPoint m_WP;
}
