/*
 * Applies the lightning horseman spell to the player. Reset picks the spell level values and
 * starts the effect and movement sound, and each Update then holds the player's speed at a fixed
 * value until m_Duration elapses. On expiry, or in a Restart game state, it stops the sounds,
 * resets the effect, restores the player's top speed and disables itself until the next cast.
 */
using UnityEngine;
using System.Collections;

public class PlayerBurningHorseman : SpellExecutionBase 
{
	private float m_ElapsedTime;

	private float m_Speed = 5;

	public LightningHorsemanFX m_LHFX;

	public SoundFx m_LightningMoveSound;
	public SoundFx m_LightningEndSound;

	public override void Update()
	{
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
		{
            if (m_LightningMoveSound != null)
            {
                m_LightningMoveSound.Stop();
            }

            if (m_LightningEndSound != null)
            {
                m_LightningEndSound.Stop();
            }

			m_LHFX.ResetFX();

			m_ElapsedTime = 0;

			GlobalVariables.m_PlayerController.m_PlayerSpeed = GlobalVariables.m_PlayerController.m_PlayerTopSpeed;

			enabled = false;

			return;
		}

		m_ElapsedTime += Time.deltaTime;

		// Written every frame, so any other change to m_PlayerSpeed during the spell is overridden
		// on the next frame.
		GlobalVariables.m_PlayerController.m_PlayerSpeed = m_Speed;

		if (m_ElapsedTime >= m_Duration)
		{
            if (m_LightningMoveSound != null)
            {
                m_LightningMoveSound.Stop();
            }

            if (m_LightningEndSound != null)
            {
                m_LightningEndSound.Play();
            }

			m_LHFX.ResetFX();

			m_ElapsedTime = 0;

			GlobalVariables.m_PlayerController.m_PlayerSpeed = GlobalVariables.m_PlayerController.m_PlayerTopSpeed;

			enabled = false;
		}

	}

	public override void Reset(SpellLevelValue slv)
	{
		// When the equipped weapon's first special ability is this spell, the level values come
		// from the spell entry at index 4, one level above its current level.
		if (GlobalVariables.m_CurrentWeaponData.m_SpecialAbilityTypes[0] ==
		    GlobalVariables.WeaponSpecialAbilityTypes.LightningHorseman)
		{
			slv = GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[4].GetSpellLevel(
				GlobalVariables.m_AllData.m_Equipments.m_Spells.m_Spells[4].m_CurrentSpellLevel + 1);
		}

		if (GlobalVariables.m_EnhancedLightningHorseman)
		{
			m_EnhancedEffectValue = GlobalVariables.m_AllData.m_Equipments.m_Potions.m_Potions[4].m_EffectValue;
			// Duration grows by the potion's effect value as a fraction; 10 seconds with 0.5
			// becomes 15.
			slv.m_Duration = slv.m_Duration + (slv.m_Duration * m_EnhancedEffectValue);
		}

		m_ElapsedTime = 0;

		base.Reset(slv);

		m_LHFX.StartFX(m_Duration);

		if(m_LightningMoveSound != null)
		{
			m_LightningMoveSound.Play();
        }
	}

    private IEnumerator StartLightningMoveSound()
    {
        yield return new WaitForSeconds(m_SpellSound.m_AudioSources[0].clip.length);

        if (m_LightningMoveSound != null)
        {
            m_LightningMoveSound.Play();
        }
    }
}
