using UnityEngine;
/// <summary>
/// Adds step sound events to the shared Walk and Run clips, so every foot unit using those clips
/// plays its own step sound at the same points.
/// </summary>
public class FootUnitMoveAnimationEvents : MonoBehaviour {
	public Animation m_FootUnitAnimationComponent;			//animation type
	public SoundFx m_MoveSoundFx;							//SoundFx type
	private string _WalkAnimationName;						//string type
	private string _RunAnimationName;						//string type
	/*FUNCTION----------------------------------------------------------------
	*	this function will set up the step events only once for all foot units
	*------------------------------------------------------------------------*/
	private void Start() {
		_WalkAnimationName = "Walk";
		_RunAnimationName = "Run";
		// The flag is global, so only the first foot unit adds events; clip events are shared, and
		// adding them again would play every step sound twice.
		if(GlobalVariables.m_FootUnitsWalkAnimationSetupComplete == false) {
			GlobalVariables.m_FootUnitsWalkAnimationSetupComplete = true;
			WalkSetup();
		}
		if(GlobalVariables.m_FootUnitsRunAnimationSetupComplete == false) {
			GlobalVariables.m_FootUnitsRunAnimationSetupComplete = true;
			RunSetup();
		}
	}
	/*FUNCTION----------------------------------------------------------------
	*	this function will set up the effect occuring on each step
	*------------------------------------------------------------------------*/
	private void WalkSetup() {
		//create event objects to be triggered in each foot contact event
		AnimationEvent _EventOne = new AnimationEvent();
		// Two steps per walk cycle: one at the half-way point and one at the very end of the clip.
		_EventOne.time = m_FootUnitAnimationComponent[_WalkAnimationName].length/2;
		_EventOne.functionName = "PlaySound";
		AnimationEvent _EventTwo = new AnimationEvent();
		_EventTwo.time = m_FootUnitAnimationComponent[_WalkAnimationName].length;
		_EventTwo.functionName = "PlaySound";
		//add the events to the walk animation clip
		m_FootUnitAnimationComponent[_WalkAnimationName].clip.AddEvent(_EventOne);
		m_FootUnitAnimationComponent[_WalkAnimationName].clip.AddEvent(_EventTwo);
	}
	/*FUNCTION----------------------------------------------------------------
	*	this function will set up the effect occuring on each step
	*------------------------------------------------------------------------*/
	private void RunSetup() {
		//create event objects to be triggered in each foot contact event
		AnimationEvent _EventOne = new AnimationEvent();
		// Run events use fixed times in seconds, so they must be moved by hand if the run clip
		// length changes.
		_EventOne.time = 0.1f;
		_EventOne.functionName = "PlaySound";
		AnimationEvent _EventTwo = new AnimationEvent();
		_EventTwo.time = 0.433f;
		_EventTwo.functionName = "PlaySound";
		//add the events to the run animation clip
		m_FootUnitAnimationComponent[_RunAnimationName].clip.AddEvent(_EventTwo);
		m_FootUnitAnimationComponent[_RunAnimationName].clip.AddEvent(_EventOne);
	}
	/*FUNCTION--------------------------------------------
	* This function will play steping sound
	*----------------------------------------------------*/
	private void PlaySound() {
		// Called by name through the clip events; renaming this method silently stops the step
		// sounds.
		m_MoveSoundFx.PlayWithoutAnyRestriction();
	}
}
