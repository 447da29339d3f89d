using UnityEngine;

/// <summary>
/// Move state that switches to preparing an attack once two waypoints ahead are free.
/// </summary>
public class TrapperMove : MoveBase
{
	#region CHECK_TRANSIATION_CONDITIONS

	public override GlobalVariables.AIStates CheckNextStateConditions()
	{
		/// Player Passed
		if (m_EnemyBase.CheckPlayerPassed())
		{
			return GlobalVariables.AIStates.PlayerPassed;
		}
		else if (this.CheckForNextTwoWPIsEmty())/// if next two way point free, attack preparation state
		{
			return GlobalVariables.AIStates.AttackPreparation;
		}
		else
		{
			return GlobalVariables.AIStates.None;
		}

	}

	#endregion

	//if next two way points are not occupied, occupy them
	bool CheckForNextTwoWPIsEmty()
	{
		// Missing waypoints count as not free, so the enemy keeps moving.
		if (m_EnemyBase.m_NextWP == null || m_EnemyBase.m_NextWP.m_PreviousWayPointScript == null)
			return false;

		// Reserving both waypoints here keeps other enemies from preparing on the same stretch;
		// the check has this side effect whenever it returns true.
		if (!m_EnemyBase.m_NextWP.m_IsOccupied && !m_EnemyBase.m_NextWP.m_PreviousWayPointScript.m_IsOccupied)///if Free
		{
			m_EnemyBase.m_NextWP.m_IsOccupied = true;
			m_EnemyBase.m_NextWP.m_PreviousWayPointScript.m_IsOccupied = true;
			return true;
		}
		else
		{
			return false;
		}

	}
}
