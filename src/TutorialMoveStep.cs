/*
 * Drives the movement tutorial step. OnEnter forbids weapon change, jumping, spells, drawing and
 * throwing, clears the left and right move flags, and starts the base entering routine. Each
 * Execute call checks completion first. On StartWaiting it hides the move hint and both tilt
 * arrows and starts the base waiting routine; on StartShowing it shows the info label, the hint
 * and the arrows. The step completes once both move flags are set, in any state other than
 * Completed.
 */
using UnityEngine;

public class TutorialMoveStep : TutorialStepBase 
{
	public GameObject m_LblStart;
	public TweenScale m_LblStartTS;
	public GameObject m_LblInfo;
	public TweenScale m_LblInfoTS;
	public GameObject m_LblComplete;
	public TweenScale m_LblCompleteTS;

	public GameObject m_TutorialMoveGO;

	public GameObject m_TiltDeviceLeftArrowGO;
	public GameObject m_TiltDeviceRightArrowGO;

	/// <summary>
	/// Activates all three labels, plays each label's scale tween in reverse, and stores the
	/// completion label's tween in the shared m_TWS field; EndFirstRender deactivates the labels
	/// again.
	/// </summary>
	public void FirstRender()
	{
		m_TWS = m_LblCompleteTS;
		
		m_LblStart.SetActive(true);
		m_LblInfo.SetActive(true);
		m_LblComplete.SetActive(true);
		
		m_LblStartTS.PlayReverse();
		m_LblInfoTS.PlayReverse();
		m_LblCompleteTS.PlayReverse();
	}
	
	public void EndFirstRender()
	{
		m_LblStart.SetActive(false);
		m_LblInfo.SetActive(false);
		m_LblComplete.SetActive(false);
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		
		GlobalVariables.m_IsChangeWeaponForbidden = true;
		GlobalVariables.m_IsJumpForbidden = true;
		GlobalVariables.m_IsActivateSpellForbidden = true;
		GlobalVariables.m_IsDrawWeaponForbidden = true;
		GlobalVariables.m_IsThrowArrowForbidden = true;
		GlobalVariables.m_TutorialMoveLeft = false;
		GlobalVariables.m_TutorialMoveRight = false;				
		DeactivateAllLabels();
		LabelPlayReverse(m_LblStart, m_LblStartTS);
		
		m_State = StepStates.Enter;
		StartCoroutine(Entering());
	}
		
	public override void Execute()
	{		
		// CheckComplete runs before any state handling, so a completed or just-completed step
		// skips the rest of this call.
		if(CheckComplete())return;
		
		if(m_State == StepStates.StartWaiting)
		{			
			// Clearing both flags on every return to waiting means the left and right moves must
			// both happen again within one cycle.
			GlobalVariables.m_TutorialMoveLeft = false;
			GlobalVariables.m_TutorialMoveRight = false;
			m_State = StepStates.Waiting;
			DeactivateAllLabels();
			m_TutorialMoveGO.SetActive(false);
			m_TiltDeviceLeftArrowGO.SetActive(false);
			m_TiltDeviceRightArrowGO.SetActive(false);
			StartCoroutine(Waiting());	
		}
		else if(m_State == StepStates.StartShowing)
		{			
			m_State = StepStates.Showing;
			DeactivateAllLabels();
			LabelPlayReverse(m_LblInfo, m_LblInfoTS);
			m_TutorialMoveGO.SetActive(true);
			m_TiltDeviceLeftArrowGO.SetActive(true);
			m_TiltDeviceRightArrowGO.SetActive(true);
			StartCoroutine(Showing());
		}
		else if(m_State == StepStates.Showing)
		{
			
		}	
		
	}
	
	private bool CheckComplete()
	{
		if(m_State == StepStates.Completed) return true;
		
		// One direction alone leaves the step running; only both together complete it.
		if(GlobalVariables.m_TutorialMoveLeft
		&& GlobalVariables.m_TutorialMoveRight)
		{	
			m_State = StepStates.Completed;
			DeactivateAllLabels();			
			LabelPlayForward(m_LblComplete, m_LblCompleteTS);
			m_TutorialMoveGO.SetActive(false);
			m_TiltDeviceLeftArrowGO.SetActive(false);
			m_TiltDeviceRightArrowGO.SetActive(false);
			StartCoroutine(Complete());
			return true;
		}
		
		return false;
	}
	
	private void DeactivateAllLabels()
	{
		m_LblStart.SetActive(false);
		m_LblInfo.SetActive(false);
		m_LblComplete.SetActive(false);
	}
	
	public override void Reset ()
	{
		base.Reset ();
		
		m_State = StepStates.StartWaiting;
		m_TutorialMoveGO.SetActive(false);
		m_TiltDeviceLeftArrowGO.SetActive(false);
		m_TiltDeviceRightArrowGO.SetActive(false);
		DeactivateAllLabels();
	}
}
