/*
 * Adds two animation events to the drawbridge clip and answers them with sounds: the open sound
 * while the bridge moves, the grounded sound where its travel ends. Each handler reads the
 * direction from the animation state's speed, 1 forward and -1 reversed.
 */
using UnityEngine;

public class DrawbridgeAnimationSetup : MonoBehaviour {
	
	public Animation m_DrawbridgeAnimationComponent;
	public SoundFx m_DrawbridgeOpenSound;
	public SoundFx m_DrawbridgeGroundedSound;
	string _DrawbridgeAnimationName = "CastleDoor_Open";
	
	void Start () 
	{
		// The global flag lets only the first instance add the events, so they are not added to
		// the clip twice.
		if ( GlobalVariables.m_DrawbridgeAnimationSetupComplete == false )
		{
			GlobalVariables.m_DrawbridgeAnimationSetupComplete = true;
			
			DrawbridgeSetup();
		}
	}
	
	void DrawbridgeSetup()
	{
		var tempDoneEvent = new AnimationEvent();
		tempDoneEvent.time = 0.0f;
		tempDoneEvent.functionName = "Closed";
		m_DrawbridgeAnimationComponent[_DrawbridgeAnimationName].clip.AddEvent(tempDoneEvent);
		
		var tempCryingStartedEvent = new AnimationEvent();
		tempCryingStartedEvent.time = 1.66f;
		tempCryingStartedEvent.functionName = "Grounded";
		m_DrawbridgeAnimationComponent[_DrawbridgeAnimationName].clip.AddEvent(tempCryingStartedEvent);
	}
	
	public void Closed()
	{
		// Time 0 with speed -1 means the reversed clip has just finished; any other speed means
		// the clip is starting.
		if ( m_DrawbridgeAnimationComponent[_DrawbridgeAnimationName].speed == -1 )
		{
			if ( m_DrawbridgeOpenSound != null )
			{
				m_DrawbridgeOpenSound.Stop();	
			}
			
			if ( m_DrawbridgeGroundedSound != null )
			{
				m_DrawbridgeGroundedSound.Play();
			}
		}
		else
		{
			if ( m_DrawbridgeOpenSound != null )
			{
				m_DrawbridgeOpenSound.Play();
			}
		}
	}
	
	public void Grounded()
	{
		// At 1.66 seconds, forward play has reached the ground; in reverse, the bridge is just
		// starting to move.
		if ( m_DrawbridgeAnimationComponent[_DrawbridgeAnimationName].speed == 1 )
	    {
			if ( m_DrawbridgeOpenSound != null )
			{
				m_DrawbridgeOpenSound.Stop();	
			}
			
			if ( m_DrawbridgeGroundedSound != null )
			{
				m_DrawbridgeGroundedSound.Play();
			}
			
		}
		else
		{
			if ( m_DrawbridgeOpenSound != null )
			{
				m_DrawbridgeOpenSound.Play();
			}
		}
	}
}
