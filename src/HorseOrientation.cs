/*
 * Each frame, after Update movement, snaps this object to the player's position and eases its
 * rotation toward the player's.
 */
using UnityEngine;

public class HorseOrientation : MonoBehaviour
{
	public Transform m_Player;
	public float m_RotationSpeed;

	void LateUpdate()
	{
		transform.rotation = Quaternion.Lerp(transform.rotation, m_Player.rotation, Time.deltaTime * m_RotationSpeed);
		transform.position = m_Player.position;
	}
}
