/*
 * Runs one tutorial step in which the player must make a left attack, either low or high. The step
 * loops through a state sequence. First it shows a start label and waits. Then it shows an info
 * label and animates a finger sprite from its container toward a left-to-right slice guide. Then
 * it resets and waits again. This continues until global flags report that the attack happened.
 * The TutorialManager calls OnEnter, Execute and OnExit. The state advances through the base
 * coroutines Entering, Waiting and Complete, and through the coroutines here that are timed off
 * _TwpDelay.
 */
using UnityEngine;
using System.Collections;

public class TutorialAlternateAttackLeft : TutorialStepBase
{
	private string _TouchedSpriteName = "Touch_1";
	private string _UnTouchedSpriteName = "Touch_0";

	/// <summary>
	/// With a delay of 1 and a duration of 2, the finger is reparented at 0.2 s, shows the touched
	/// sprite at 0.5 s, and moves from 1 s to 3 s.
	/// </summary>
	private float _TwpDuration = 2;
	private float _TwpDelay = 1;

	public GameObject m_LblStart;
	public TweenScale m_LblStartTS;
	public GameObject m_LblInfo;
	public TweenScale m_LblInfoTS;
	public GameObject m_LblComplete;
	public TweenScale m_LblCompleteTS;

	public Transform m_SliceLToRContainer;

	public GameObject m_FingerContainerGO;
	public Transform m_FingerTransform;
	public UISprite m_FingerSprite;

	public TweenPosition m_TWP;

	enum TwpStates : byte
	{
		None,
		Move
	}
	private TwpStates m_TwpState;

	public void FirstRender()
	{
		// The base TWSEnd replays m_TWS, so it is pointed at the complete label's tween.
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
		Reset();

		// Drawing a weapon is the only one of these actions left allowed during this step.
		GlobalVariables.m_IsChangeWeaponForbidden = true;
		GlobalVariables.m_IsJumpForbidden = true;
		GlobalVariables.m_IsActivateSpellForbidden = true;
		GlobalVariables.m_IsDrawWeaponForbidden = false;
		GlobalVariables.m_IsThrowArrowForbidden = true;

		// These are the flags that CheckComplete watches. They are cleared so that an earlier
		// attack cannot complete the step at once.
		GlobalVariables.m_TutorialDrawLeftLow = false;
		GlobalVariables.m_TutorialLeftLowAttack = false;

		GlobalVariables.m_TutorialDrawLeftHigh = false;
		GlobalVariables.m_TutorialLeftHighAttack = false;

		GlobalVariables.m_TutorialJump = false;

		m_State = StepStates.Enter;
		StartCoroutine(Entering());
	}
	public override void Execute()
	{

		// Completion is checked before the state switch on every call, so an attack ends the step
		// whatever state it is in.
		if (CheckComplete())
			return;

		if (m_State == StepStates.StartWaiting)
		{
			m_State = StepStates.Waiting;

			DeactivateAllLabels();
			LabelPlayReverse(m_LblStart, m_LblStartTS);

			m_FingerSprite.spriteName = _UnTouchedSpriteName;

			ResetFingerTransform();

			StartCoroutine(Waiting());
		}
		else if (m_State == StepStates.StartShowing)
		{
			m_State = StepStates.Showing;

			// The guarding tween state keeps the finger animation from restarting while one is
			// still in progress.
			if (m_TwpState == TwpStates.None)
			{
				DeactivateAllLabels();
				LabelPlayReverse(m_LblInfo, m_LblInfoTS);

				m_SliceLToRContainer.gameObject.SetActive(true);
				m_FingerContainerGO.SetActive(true);

				StartCoroutine(TouchToScreen());

				m_TwpState = TwpStates.Move;

				StartCoroutine(RepositionGui());

				// These endpoints are set again in RepositionGui once the finger has changed
				// parent.
				m_TWP.from = m_FingerTransform.localPosition;
				m_TWP.to = m_SliceLToRContainer.localPosition;
				m_TWP.duration = _TwpDuration;
				m_TWP.ResetToBeginning();
				m_TWP.PlayForward();
			}
		}
		else if (m_State == StepStates.Showing)
		{

		}
	}

	private bool CheckComplete()
	{
		if (GlobalVariables.m_TutorialLeftLowAttack || GlobalVariables.m_TutorialLeftHighAttack)
		{
			m_State = StepStates.Completed;

			DeactivateAllLabels();
			LabelPlayForward(m_LblComplete, m_LblCompleteTS);

			m_SliceLToRContainer.gameObject.SetActive(false);
			m_FingerContainerGO.SetActive(false);

			ResetFingerTransform();

			m_TWP.enabled = false;

			StartCoroutine(Complete());
			return true;
		}
		return false;
	}

	private IEnumerator RepositionGui()
	{
		yield return new WaitForSeconds(_TwpDelay * 0.2f);
		// Moving the finger under m_UIGO changes its local space, so the tween's from and to
		// values are recomputed in that space. This happens at 0.2 s, before the tween's delay
		// runs out.
		m_FingerTransform.parent = m_UIGO.transform;
		m_TWP.from = m_FingerTransform.localPosition;
		m_TWP.to = m_SliceLToRContainer.localPosition;
	}

	public override void Reset()
	{
		base.Reset();
		m_TwpState = TwpStates.None;
		m_State = StepStates.StartWaiting;

		ResetFingerTransform();

		m_FingerSprite.spriteName = _UnTouchedSpriteName;

		// The delay set here is what makes the tween start after the touch sprite and the
		// reposition have run.
		m_TWP.delay = _TwpDelay;

		m_SliceLToRContainer.gameObject.SetActive(false);
		m_FingerContainerGO.SetActive(false);

		DeactivateAllLabels();
	}

	private void ResetFingerTransform()
	{
		m_FingerTransform.parent = m_FingerContainerGO.transform;
		m_FingerTransform.localPosition = Vector3.zero;
		m_FingerTransform.localRotation = Quaternion.identity;
	}

	private void DeactivateAllLabels()
	{
		m_LblStart.SetActive(false);
		m_LblInfo.SetActive(false);
		m_LblComplete.SetActive(false);
	}
	private IEnumerator TouchToScreen()
	{
		yield return new WaitForSeconds(_TwpDelay * 0.5f);
		m_FingerSprite.spriteName = _TouchedSpriteName;
	}
	/// <summary>
	/// Lifts the finger half a delay after the move, then EndStep returns the step to StartWaiting
	/// after m_WaitingTime, which repeats the demonstration.
	/// </summary>
	private IEnumerator UnTouchedToScreeen()
	{
		yield return new WaitForSeconds(_TwpDelay * 0.5f);
		m_FingerSprite.spriteName = _UnTouchedSpriteName;
		StartCoroutine(EndStep());
	}
	private IEnumerator EndStep()
	{
		yield return new WaitForSeconds(m_WaitingTime);

		m_TwpState = TwpStates.None;
		m_State = StepStates.StartWaiting;

		m_SliceLToRContainer.gameObject.SetActive(false);
		m_FingerContainerGO.SetActive(false);
	}
	/// <summary>
	/// Clears the tween state so that the next StartShowing can play the move again.
	/// </summary>
	public void OnTwpFnished()
	{
		m_TwpState = TwpStates.None;
		StartCoroutine(UnTouchedToScreeen());
	}
}
