/*
 * Ties a breakable part to its owning enemy and its breakable kind.
 */
using UnityEngine;

public class Breakable : MonoBehaviour
{
    public EnemyBase m_EnemyBase;
    public BreakableTypes m_BreakableType;
}
