/*
 * Marks an enemy as infantry; it adds no members to EnemyBase.
 */
using UnityEngine;

public class Infantry : EnemyBase
{
}
