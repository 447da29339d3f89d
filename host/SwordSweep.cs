// Stands in for the sword's path clips, which are art and not here: in a swing the clip sweeps the path's trigger across
// the rider's side, so whatever stands there is entered. Here the side's trigger is on while its swing lasts.
using UnityEngine;

public class SwordSweep : MonoBehaviour
{
	public Runner m_Runner;

	void Update()
	{
		m_Runner.m_WeaponPathLeft.collider.enabled = m_Runner.m_RunnerState == RunnerStates.AttackLeft;
		m_Runner.m_WeaponPathRight.collider.enabled = m_Runner.m_RunnerState == RunnerStates.AttackRight;
	}
}
