/*
 * Stores its transform and adds itself to MissionSelect's mission set on Start.
 */
using UnityEngine;

public class Mission : MonoBehaviour 
{
    public int m_MissionNo;
    public Transform m_Transform;

    private void Start()
    {
        m_Transform = transform;
        MissionSelect.Instance.m_Missions.Add(this);
    }
}
