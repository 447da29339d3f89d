/*
 * Casts freeze as a one-frame spell. The Update after Reset takes an idle FreezeStorm from
 * ObjectPool, puts it at the player's aim point with the player's rotation, passes this spell's
 * duration, calls StartFX and disables itself. From then on the storm runs on its own.
 */
using UnityEngine;

public class PlayerFreeze : SpellExecutionBase 
{
	private Transform m_FreezeStormTransform;
	private FreezeStorm m_FreezeStorm;

	public override void Update()
	{
		m_FreezeStormTransform = null;
		
		m_FreezeStormTransform = ObjectPool.GetIdleFreezeStorm();
		
		if(m_FreezeStormTransform != null)
		{
			//take position from Aimpoint
			m_FreezeStormTransform.position = GlobalVariables.m_PlayerController.m_AimPoint.position;
			
			//take player's rotation
			m_FreezeStormTransform.rotation = GlobalVariables.m_PlayerTransform.rotation;
			
			m_FreezeStorm = m_FreezeStormTransform.GetComponent<FreezeStorm>();

			//give parameters manuelly
			m_FreezeStorm.m_Duration = m_Duration;
			// Called after m_Duration is set, because the storm's Update measures elapsed time
			// against it.
			m_FreezeStorm.StartFX();
		}
		
		enabled = false;
	}

	public override void Reset(SpellLevelValue slv)
	{
		if (GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.Freeze)
		{
			slv = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[3].GetSpellLevel(
                GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[3].m_CurrentSpellLevel + 1);
		}
		
		if (GlobalVariables.m_EnhancedFreeze)
		{
			m_EnhancedEffectValue = GlobalVariables.m_AllData.m_Equipments.m_Potions.m_Potions[3].m_EffectValue;			
			slv.m_Duration = slv.m_Duration + (slv.m_Duration * m_EnhancedEffectValue);
		}
		
		base.Reset(slv);
	}
}
