/*
 * EnemyBase plus the last applied spine and rib cage rotations, shared by both attack states.
 */
using UnityEngine;
public class HorseArcher:EnemyBase
{
	public Quaternion m_SpineLastLocalRotation;
	public Quaternion m_RibCageLastLocalRotation;
	public bool m_IsHorseArcherDeath;
	public Rigidbody m_SaddleRigidBody;
}
