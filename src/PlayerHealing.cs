/*
 * Heals once per cast: Reset resolves the restore value and starts the healing visuals, and the
 * next Update adds that value to the runner's health, caps it at max health and disables itself.
 */
using UnityEngine;

public class PlayerHealing : SpellExecutionBase 
{
	public HealingFX m_HealingFX;

	public override void Update()
	{
		GlobalVariables.m_Runner.m_Health += m_RestoreValue;

		if (GlobalVariables.m_Runner.m_Health > GlobalVariables.m_Runner.m_RunnerMaxHealth)
		{
			GlobalVariables.m_Runner.m_Health = GlobalVariables.m_Runner.m_RunnerMaxHealth;
		}

		enabled = false;
	}	

	public override void Reset(SpellLevelValue slv)
	{
		if (GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.Healing)
		{
			slv = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[1].GetSpellLevel(
                GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[1].m_CurrentSpellLevel + 1);
		}
		
		if (GlobalVariables.m_EnhancedHealing)
		{
			m_EnhancedEffectValue = GlobalVariables.m_AllData.m_Equipments.m_Potions.m_Potions[1].m_EffectValue;
			// The bonus is rounded up, so a restore of 25 with a 0.1 effect value gives 25 +
			// CeilToInt(2.5) = 28.
			slv.m_RestoreValue = slv.m_RestoreValue + Mathf.CeilToInt(slv.m_RestoreValue * m_EnhancedEffectValue);
		}

		base.Reset(slv);
		
		m_HealingFX.StartFX();//Particles arent loopable
	}
}
