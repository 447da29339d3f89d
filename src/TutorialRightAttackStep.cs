/*
 * Runs the right-hand attack tutorial step and animates a finger hint over three arrow containers.
 * Entering resets the step, allows drawing while forbidding the other actions, and clears four
 * tutorial flags. On StartShowing the finger is tweened along the right arrow's row. OnTwpFnished
 * then reparents it under its container and StartMoveUpDown begins a rocking motion, which Execute
 * advances one step per call. When the rocking ends, UnTouchToScreen and EndStep return the step
 * to StartWaiting unless it completed meanwhile.
 */
using UnityEngine;
using System.Collections;

public class TutorialRightAttackStep : TutorialStepBase 
{
	public GameObject m_LblStart;
	public TweenScale m_LblStartTS;
	
	public GameObject m_LblMoveRight;
	public TweenScale m_LblMoveRightTS;
	
	public GameObject m_LblMoveUpDown;
	public TweenScale m_LblMoveUpDownTS;

	public GameObject m_LblComplete;
	public TweenScale m_LblCompleteTS;
	
	public Transform m_RightArrowContainer;
	public Transform m_UpArrowContainer;
	public Transform m_DownArrowContainer;	
	
	public GameObject m_FingerContainerGO;	
	public Transform m_FingerTransform;
	public UISprite m_FingerSprite;
	private string _TouchedSpriteName = "Touch_1";
	private string _UnTouchedSpriteName = "Touch_0";
	
	public TweenPosition m_TWP;
	private float _TwpDuration = 0.5f;
	private float _TWPDelay = 1f;
	
	/// <summary>
	/// Sub-state of the finger animation, separate from m_State; None means no hint is running and
	/// lets StartShowing start a new one.
	/// </summary>
	private TwpStates m_TwpState;	
	private enum TwpStates : byte { 
		None, 
		MoveRight, 
		MoveUp, 
		MoveDown 
	}
	
	private int _MoveUpCount;
	/// <summary>
	/// Sum of rotation steps in the current pass, kept between -_RotationLimit and _RotationLimit;
	/// the container turns twice this, so the limit of 20 means 40 degrees either way.
	/// </summary>
	private float _TotalRotation;	
	private float _RotationStep = 1f;
	private float _RotationLimit = 20f;
		
	public void FirstRender()
	{
		m_TWS = m_LblCompleteTS;
		
		m_LblStart.SetActive(true);
		m_LblMoveRight.SetActive(true);
		m_LblMoveUpDown.SetActive(true);
		m_LblComplete.SetActive(true);
		
		m_LblStartTS.PlayReverse();
		m_LblMoveRightTS.PlayReverse();
		m_LblMoveUpDownTS.PlayReverse();
		m_LblCompleteTS.PlayReverse();
	}
	
	public void EndFirstRender()
	{
		m_LblStart.SetActive(false);
		m_LblMoveRight.SetActive(false);
		m_LblMoveUpDown.SetActive(false);
		m_LblComplete.SetActive(false);
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		// Reset runs before the flags are set, hiding the finger, arrows and labels and setting
		// the sub-state to None.
		Reset();
		
		GlobalVariables.m_IsChangeWeaponForbidden = true;
		GlobalVariables.m_IsJumpForbidden = true;
		GlobalVariables.m_IsActivateSpellForbidden = true;
		// Unlike the other tutorial steps shown, drawing stays allowed here, and completion reads
		// the draw flags.
		GlobalVariables.m_IsDrawWeaponForbidden = false;
		GlobalVariables.m_IsThrowArrowForbidden = true;
		GlobalVariables.m_TutorialDrawRightLow = false;
		GlobalVariables.m_TutorialRightLowAttack = false;
		GlobalVariables.m_TutorialDrawRightHigh = false;
		GlobalVariables.m_TutorialRightHighAttack = false;
		m_TwpState = TwpStates.None;
		DeactivateAllLabels();
		LabelPlayReverse(m_LblStart, m_LblStartTS);
		
		m_State = StepStates.Enter;
		StartCoroutine(Entering());
	}
		
	public override void Execute()
	{		
		if(CheckComplete())return;
		
		if(m_State == StepStates.StartWaiting)
		{			
			// The flags and the pass counter are cleared on every return to waiting, so a low and
			// a high draw must both happen again within one cycle.
			_MoveUpCount = 0;
			GlobalVariables.m_TutorialDrawRightLow = false;
			GlobalVariables.m_TutorialRightLowAttack = false;
			GlobalVariables.m_TutorialDrawRightHigh = false;
			GlobalVariables.m_TutorialRightHighAttack = false;
			m_State = StepStates.Waiting;
			DeactivateAllLabels();
			m_FingerSprite.spriteName = _UnTouchedSpriteName;
			m_FingerContainerGO.transform.localRotation = Quaternion.identity;
			ResetFingerTransform();	
			StartCoroutine(Waiting());	
		}
		else if(m_State == StepStates.StartShowing)
		{							
			m_State = StepStates.Showing;
			
			// Only a step with no running hint restarts the animation; otherwise the state just
			// becomes Showing.
			if(m_TwpState == TwpStates.None)
			{
				DeactivateAllLabels();
				LabelPlayReverse(m_LblMoveRight, m_LblMoveRightTS);
				m_RightArrowContainer.gameObject.SetActive(true);
				m_UpArrowContainer.gameObject.SetActive(true);
				m_DownArrowContainer.gameObject.SetActive(true);
				
				m_FingerContainerGO.SetActive(true);
				// While parented to m_UIGO the finger moves independently of its container;
				// OnTwpFnished and ResetFingerTransform put it back under the container.
				m_FingerTransform.parent = m_UIGO.transform;
				StartCoroutine(TouchToScreen());
				
				m_TwpState = TwpStates.MoveRight;					
				StartCoroutine(RepositionGui());
				
				ArrowVisibility(true, false, false);
				// The tween starts at the finger's own x and z on the right arrow's y and ends at
				// the up arrow's x on that row, over 0.5 s, with the 1 s delay set in Reset.
				m_TWP.from = new Vector3(m_FingerTransform.localPosition.x, m_RightArrowContainer.localPosition.y, m_FingerTransform.localPosition.z);
				m_TWP.to = new Vector3(m_UpArrowContainer.localPosition.x, m_RightArrowContainer.localPosition.y, m_RightArrowContainer.localPosition.z);
				m_TWP.duration = _TwpDuration;
				m_TWP.ResetToBeginning();
				m_TWP.PlayForward();				
			}
		}
		else if(m_State == StepStates.Showing)
		{
			// Trace: StartMoveUpDown sets the count to 1; MoveUp takes 20 calls (0 to 20), the
			// count becomes 2, MoveDown takes 40 calls (20 to -20), and MoveUp takes 40 more back
			// to 20. With the count at 2, it then ends after one down pass and two up passes.
			if(m_TwpState == TwpStates.MoveUp)
			{
				_TotalRotation += _RotationStep;				
				m_FingerContainerGO.transform.Rotate(Vector3.forward, _RotationStep * 2);
				
				if(_TotalRotation >= _RotationLimit)
				{		
					if(_MoveUpCount < 2)
					{
						++_MoveUpCount;
						m_TwpState = TwpStates.MoveDown;
						ArrowVisibility(true, false, true);
					}
					else
					{
						// Only this finishing branch zeroes the total, so the next run's first
						// upward pass starts again from 0.
						_TotalRotation = 0f;
						m_TwpState = TwpStates.None;
						StartCoroutine(UnTouchToScreen());
					}
				}
			}
			else if(m_TwpState == TwpStates.MoveDown)
			{
				_TotalRotation -= _RotationStep;
				m_FingerContainerGO.transform.Rotate(Vector3.forward, -_RotationStep * 2);
				
				if(_TotalRotation <= -_RotationLimit)
				{
					m_TwpState = TwpStates.MoveUp;
					ArrowVisibility(true, true, false);
				}				
			}
		}	
		
	}
	
	private void ArrowVisibility(bool rightArrowVisibility, bool upArrowVisibility, bool downArrowVisibility)
	{
		m_RightArrowContainer.gameObject.SetActive(rightArrowVisibility);
		m_UpArrowContainer.gameObject.SetActive(upArrowVisibility);
		m_DownArrowContainer.gameObject.SetActive(downArrowVisibility);
	}
	
	private bool CheckComplete()
	{
		if(m_State == StepStates.Completed) return true;
			
		// Needs both a low and a high draw plus either attack, all within one waiting cycle.
		if(GlobalVariables.m_TutorialDrawRightLow
		&& GlobalVariables.m_TutorialDrawRightHigh)
		{
			if(GlobalVariables.m_TutorialRightHighAttack
			|| GlobalVariables.m_TutorialRightLowAttack)
			{
				m_State = StepStates.Completed;
				DeactivateAllLabels();	
				LabelPlayForward(m_LblComplete, m_LblCompleteTS);
				m_RightArrowContainer.gameObject.SetActive(false);
				m_UpArrowContainer.gameObject.SetActive(false);
				m_DownArrowContainer.gameObject.SetActive(false);
				ResetFingerTransform();	
				m_FingerContainerGO.SetActive(false);
				StartCoroutine(Complete());
				return true;
			}
		}
		
		return false;
	}
		
	private void DeactivateAllLabels()
	{
		m_LblStart.SetActive(false);
		m_LblMoveRight.SetActive(false);
		m_LblMoveUpDown.SetActive(false);
		m_LblComplete.SetActive(false);
	}
	
	private IEnumerator RepositionGui()
	{
		// 0.2 s after the tween starts, recomputes its target from the arrow positions at that
		// moment.
		yield return new WaitForSeconds(_TWPDelay * 0.2f);
		m_TWP.to = new Vector3(m_UpArrowContainer.localPosition.x, m_RightArrowContainer.localPosition.y, m_RightArrowContainer.localPosition.z);		
	}
	
	private IEnumerator TouchToScreen()
	{
		yield return new WaitForSeconds(_TWPDelay * 0.5f);
		m_FingerSprite.spriteName = _TouchedSpriteName;
	}
	
	private IEnumerator UnTouchToScreen()
	{
		yield return new WaitForSeconds(_TWPDelay * 0.5f);
		m_FingerSprite.spriteName = _UnTouchedSpriteName;
		StartCoroutine(EndStep());
	}
	
	private IEnumerator EndStep()
	{
		// Stops the rocking coroutine by name, which works only because OnTwpFnished starts it by
		// name.
		StopCoroutine("StartMoveUpDown");
		yield return new WaitForSeconds(m_WaitingTime);
	
		// If the step completed during the wait, what CheckComplete set up is left untouched.
		if(m_State != StepStates.Completed) 
		{
			m_TwpState = TwpStates.None;
			m_State = StepStates.StartWaiting;
			m_RightArrowContainer.gameObject.SetActive(false);
			m_UpArrowContainer.gameObject.SetActive(false);
			m_DownArrowContainer.gameObject.SetActive(false);
			m_FingerContainerGO.SetActive(false);
		}
	}

	/// <summary>
	/// Acts only while the rightward move is the current sub-state; Execute then waits for
	/// StartMoveUpDown to switch it to MoveUp.
	/// </summary>
	public void OnTwpFnished()
	{
		if(m_State == StepStates.Completed) return;	
			
		if(m_TwpState == TwpStates.MoveRight)
		{
			DeactivateAllLabels();
			LabelPlayReverse(m_LblMoveUpDown, m_LblMoveUpDownTS); 
			m_FingerTransform.parent = m_FingerContainerGO.transform;
			StartCoroutine("StartMoveUpDown");
		}		
	}
	
	private IEnumerator StartMoveUpDown()
	{
		yield return new WaitForSeconds(_TWPDelay * 0.25f);
		ArrowVisibility(true, true, false);
		m_TwpState = TwpStates.MoveUp;
		// Starting at 1 rather than 0 limits the rocking to one downward pass.
		_MoveUpCount = 1;
	}
	
	public override void Reset ()
	{
		base.Reset ();
		
		m_TwpState = TwpStates.None;
		m_State = StepStates.StartWaiting;
		ResetFingerTransform();		
		m_FingerSprite.spriteName = _UnTouchedSpriteName;
		
		// Every later run of the finger tween uses this 1 s delay.
		m_TWP.delay = _TWPDelay;
		ArrowVisibility(false, false, false);
		m_FingerContainerGO.SetActive(false);
		DeactivateAllLabels();
	}
	
	/// <summary>
	/// Puts the finger back under its container at local origin with no rotation.
	/// </summary>
	private void ResetFingerTransform()
	{
		m_FingerTransform.parent = m_FingerContainerGO.transform;
		m_FingerTransform.localPosition = Vector3.zero;		
		m_FingerTransform.localRotation = Quaternion.identity;
	}
}
