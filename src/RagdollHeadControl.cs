/*
 * Sets m_IsBehead while a collider enters or stays in this trigger, and clears it on exit.
 */
using UnityEngine;

public class RagdollHeadControl : MonoBehaviour 
{
	public bool m_IsBehead;

	public void OnTriggerEnter(Collider col)
	{
		m_IsBehead = true;
	}

	void OnTriggerStay(Collider col)
	{
		m_IsBehead = true;
	}

	void OnTriggerExit() 
	{
		m_IsBehead = false;
	}
}
