// Stands in for the sword's path clips, which are art and not here. While the rider draws, the side's clip holds the path's
// trigger out as the swing's preview, and the swing reads at its release what the preview touches (a neck slows time and
// beheads); the swing then sweeps the path across the rider's side, so whatever stands there is entered afresh.
using UnityEngine;

public class SwordSweep : MonoBehaviour
{
	public Runner m_Runner;
	RunnerStates m_PreviousState;

	// Each physics step, so that a swing's first step finds the path off and the next enters afresh, even in slow motion.
	void FixedUpdate()
	{
		RunnerStates state = m_Runner.m_RunnerState;
		bool swingGoesOn = state == m_PreviousState;
		m_Runner.m_WeaponPathLeft.collider.enabled = state == RunnerStates.DrawLeft || (state == RunnerStates.AttackLeft && swingGoesOn);
		m_Runner.m_WeaponPathRight.collider.enabled = state == RunnerStates.DrawRight || (state == RunnerStates.AttackRight && swingGoesOn);
		m_PreviousState = state;
	}
}
