/*
 * Groups a weapon's trail and edge transforms with its hit, blood and swing sound effects.
 */
using UnityEngine;

public class WeaponNodes : MonoBehaviour {

	public Transform m_TrailNode;
	public SoundFx m_HitSound;
	public SoundFx m_BloodSound;
	public SoundFx m_SwingSound;
	public Transform m_EdgeNode;
}
