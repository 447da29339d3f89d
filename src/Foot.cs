/*
 * Flags grounding while this trigger overlaps a collider on layer 8. Exiting any such collider
 * clears the flag, and Stay sets it again on the next physics step if another one still overlaps.
 */
using UnityEngine;

public class Foot : MonoBehaviour
{
	public bool m_IsGrounded = false;
	private int m_LayerIndex = 8;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.layer == m_LayerIndex)
		{
			m_IsGrounded = true;
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.layer == m_LayerIndex)
		{
			m_IsGrounded = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.layer == m_LayerIndex)
		{
			m_IsGrounded = false;
		}
	}

}
