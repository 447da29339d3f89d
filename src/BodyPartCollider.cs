/*
 * On entering or staying in a trigger, takes the Breakable on the other collider and records its
 * type as its enemy's current body part.
 */
using UnityEngine;

public class BodyPartCollider : MonoBehaviour
{
    public Breakable m_TriggeredBreakable;
    void OnTriggerEnter(Collider col)
    {
        m_TriggeredBreakable = col.gameObject.GetComponent<Breakable>();
        m_TriggeredBreakable.m_EnemyBase.m_BodyPartType = m_TriggeredBreakable.m_BreakableType;
    }
    void OnTriggerStay(Collider col)
    {
        m_TriggeredBreakable = col.gameObject.GetComponent<Breakable>();
        m_TriggeredBreakable.m_EnemyBase.m_BodyPartType = m_TriggeredBreakable.m_BreakableType;
    }
}
