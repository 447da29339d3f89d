/*
 * Times the magic shield. Reset may swap in a higher spell level and extend the duration by a
 * potion, then restarts the timer, lets the base copy the values and enable the component, and
 * starts the effect. Update counts elapsed time and, _Delay seconds before the end, stops the
 * effect and starts Ending, which disables the component after that delay.
 */
using UnityEngine;
using System.Collections;

public class PlayerMagicShield : SpellExecutionBase
{
	#region Members

	public MagicShieldFX m_MagicShieldFX;

	private float m_ElapsedTime;

	private bool _IsEndingStart;
	private float _Delay=0.5f;

	#endregion

	#region Methods
	
	public override void Update ()
	{
		// While restarting, the effect is stopped each frame without advancing the timer.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart) 
		{
			m_MagicShieldFX.Reset ();
			m_MagicShieldFX.m_Light.enabled = false;
			return;
		}

		m_ElapsedTime+=Time.deltaTime;

		// For example, a duration of 5 stops the effect at 4.5 s and disables the component at 5
		// s.
		if (m_ElapsedTime>=m_Duration-_Delay && !_IsEndingStart) 
		{
			_IsEndingStart=true;

			m_MagicShieldFX.Reset ();
			m_MagicShieldFX.m_Light.enabled = false;

			// Started by name so that StopCoroutine("Ending") in Reset can cancel it.
			StartCoroutine ("Ending");
		}
	}

	private IEnumerator Ending()
	{
		yield return new WaitForSeconds (_Delay);

		_IsEndingStart=false;
		m_ElapsedTime=0;
        enabled=false;
	}

	public override void Reset (SpellLevelValue slv)
	{
        // If the weapon's first special ability is MagicShield, the passed level is replaced by
        // the first spell's next level.
        if (GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] == GlobalVariables.WeaponSpecialAbilityTypes.MagicShield)
        {
            slv = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[0].GetSpellLevel(GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[0].m_CurrentSpellLevel + 1);
        }

		if (GlobalVariables.m_EnhancedMagicShield) 
		{
            m_EnhancedEffectValue = GlobalVariables.m_AllData.m_Equipments.m_Potions.m_Potions[0].m_EffectValue;

            // For example, a duration of 4 with an effect value of 0.25 becomes 5.
            slv.m_Duration = slv.m_Duration + slv.m_Duration * m_EnhancedEffectValue;
		}
		
		StopCoroutine ("Ending");
		_IsEndingStart = false;
		
		m_ElapsedTime = 0;

		// The base copies slv.m_Duration into m_Duration, so the effect starts with the adjusted
		// duration.
		base.Reset (slv);
		m_MagicShieldFX.StartFX (m_Duration);
	}	

	#endregion
}
