/*
 * Adds an event at time zero on the shield clip that calls StartMagicShieldSound, once per session
 * through a global flag, so the sound plays whenever the clip starts.
 */
using UnityEngine;

public class MagicShieldAnimationEvent : MonoBehaviour 
{
	public Animation m_FrontMainAnimation;
	private string m_MainAnimationName = "BarrierFX";

	public SoundFx m_MagicShieldSound;

	void Start()
	{
		MagicShieldAnimationEventSetup();
	}

	private void MagicShieldAnimationEventSetup()
	{
		if(!GlobalVariables.m_MagicShieldAnimationEventSetupComplete)
		{
			GlobalVariables.m_MagicShieldAnimationEventSetupComplete = true;
			
			AnimationEvent tAEvent = new AnimationEvent();
			tAEvent.time = 0;
			// The event finds its method by name, so StartMagicShieldSound must keep this exact
			// name.
			tAEvent.functionName = "StartMagicShieldSound";
			
			m_FrontMainAnimation[m_MainAnimationName].clip.AddEvent(tAEvent);
		}
	}
	
	public void StartMagicShieldSound()
	{
        if (m_MagicShieldSound != null)
        {
            m_MagicShieldSound.PlayWithoutAnyRestriction();
        }
	}
}
