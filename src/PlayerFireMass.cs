/*
 * Casts fire mass as a one-frame spell. After Reset resolves the level values, the next Update
 * takes an idle fire from ObjectPool and places it at the player's aim point, facing the same way
 * as the player. It then passes on radius, duration, target waypoint and road position and
 * disables this component.
 */
using UnityEngine;

public class PlayerFireMass : SpellExecutionBase 
{
	private Transform m_FireTransform;
	private Fire m_Fire;

	public override void Update()
	{
		m_FireTransform = null;

		m_FireTransform = ObjectPool.GetIdleFire();

		// If the pool has no idle fire, the cast produces nothing, but the component still
		// disables itself.
		if (m_FireTransform != null)
		{
			//take position from Aimpoint
			m_FireTransform.position = GlobalVariables.m_PlayerController.m_AimPoint.position;

			//take player's rotation
			m_FireTransform.rotation = GlobalVariables.m_PlayerTransform.rotation;

			//reset duration and radius
			m_Fire = m_FireTransform.GetComponent<Fire>();
            
			m_Fire.m_Radius = m_Radius;
            m_Fire.m_Duration = m_Duration;

            //Fire preparation to Run
            m_Fire.TargetWPTransform = GlobalVariables.m_PlayerController.m_NextWayPointTransforms[0];
            
            m_Fire.m_PositionPercentage = GlobalVariables.m_PlayerController.m_PositionOnRoadWith;

            m_Fire.SetTargetPosition();
            
			//Enable Fire and this effect will be done
			m_Fire.Resize();
		}

		enabled = false;
	}

	public override void Reset(SpellLevelValue slv)
	{
		if (GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] ==
		    GlobalVariables.WeaponSpecialAbilityTypes.FireMass)
		{
			// Gives the same one-level boost as the other spells, here from the spell entry at
			// index 2.
			slv = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[2].GetSpellLevel(
                GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[2].m_CurrentSpellLevel + 1);
		}

		if (GlobalVariables.m_EnhancedFireMass)
		{
			m_EnhancedEffectValue = GlobalVariables.m_AllData.m_Equipments.m_Potions.m_Potions[2].m_EffectValue;
			slv.m_Duration = slv.m_Duration + (slv.m_Duration * m_EnhancedEffectValue);
		}

		base.Reset(slv);
	}
}
