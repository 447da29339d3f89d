/*
 * Plays the lightning horseman visuals: StartFX enables the component and fires the one-shot
 * bursts, Update restarts the main lightning whenever it stops, and ResetFX clears it and disables
 * the component again.
 */
using UnityEngine;

public class LightningHorsemanFX : MonoBehaviour 
{
	public ParticleSystem m_FallDownLightning;
	public ParticleSystem m_Flare;
	public ParticleSystem m_Flare2;
	public ParticleSystem m_LightningMain;

	void Update()
	{
        if(!enabled)
        {
            return;
        }
        
		if (!m_LightningMain.isPlaying)
		{
			m_LightningMain.Play();
		}
	}

	public void StartFX(float m_Duration)
	{
        enabled = true;

		m_FallDownLightning.Play();
		m_Flare.Play();
		m_Flare2.Play();
	}

	public void ResetFX()
	{
        m_LightningMain.Stop();
        m_LightningMain.Clear();
        m_Flare2.Stop();
        m_Flare2.Clear();

        enabled = false;
    }
}
