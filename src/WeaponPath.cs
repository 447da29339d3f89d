/*
 * Reports whether the weapon's trigger touched a collider this frame and which Breakable it hit,
 * if any. The trigger callbacks set the flag during the physics step, Update code can read it, and
 * LateUpdate then clears it.
 */
using UnityEngine;

public class WeaponPath : MonoBehaviour 
{
	 
	public bool m_IsTriggered;
	public Breakable m_TriggeredBreakable;
	
	void LateUpdate()
	{
		m_IsTriggered = false;
	}
	
	void OnTriggerEnter(Collider col)
	{	
		m_IsTriggered = true;
		m_TriggeredBreakable = col.gameObject.GetComponent<Breakable>();
	}
	
	void OnTriggerStay(Collider col)
	{
		m_IsTriggered = true;
		m_TriggeredBreakable = col.gameObject.GetComponent<Breakable>();
	}
}
