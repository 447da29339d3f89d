/*
 * Starts the healing visuals in one call: the main, dust and shine particle systems plus the main
 * animation clip.
 */
using UnityEngine;

public class HealingFX : MonoBehaviour 
{
	public ParticleSystem m_MainPS;
	public Animation m_MainAnimation;
	private string m_MainAnimationName = "HealMain";
	public ParticleSystem m_DustPS;
	public ParticleSystem m_ShinePS;

	public void StartFX()
	{
		m_MainPS.Play();
		m_MainAnimation.Play(m_MainAnimationName);
		m_DustPS.Play();
		m_ShinePS.Play();
	}
}
