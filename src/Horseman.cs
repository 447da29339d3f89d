using UnityEngine;

/// <summary>
/// Enemy whose horse and rider can die separately.
/// </summary>
public class Horseman : EnemyBase {		
	// In this, it is determined that the rider is also dead or alive in addition to the horse of the horseman.
	[HideInInspector]
	public bool m_IsHorsemanDeath; 	
	[HideInInspector]
	public Rigidbody m_SaddleRigidBody;
}
