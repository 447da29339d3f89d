/*
 * Runs one tutorial step that repeatedly shows a finger sliding toward the right-to-left slice
 * marker until the player lands a right attack. OnEnter clears the right-attack and jump flags in
 * GlobalVariables and forbids every action except drawing the weapon. Execute starts the inherited
 * Waiting coroutine from StartWaiting. Once m_State reaches StartShowing, Execute shows the info
 * label, reparents the finger and plays its position tween. OnTwpFnished chains UnTouchedToScreeen
 * and EndStep, and EndStep puts m_State back to StartWaiting so the demonstration loops.
 * CheckComplete runs first in every Execute call, so a qualifying attack overrides whatever
 * demonstration is running.
 */
using UnityEngine;
///////////////////////////////////////////////////////////////////////////////////////////////////
public class TutorialAlternateAttackRight : TutorialStepBase
{
    public GameObject m_LblStart;
    [SerializeField]
    public TweenScale m_LblStartTS;
    public GameObject m_LblInfo;
    [SerializeField]
    public TweenScale m_LblInfoTS;
    public GameObject m_LblComplete;
    [SerializeField]
    public TweenScale m_LblCompleteTS;

    public Transform m_SliceRToLContainer;
    public GameObject m_FingerContainerGO;
    public Transform m_FingerTransform;
    public UISprite m_FingerSprite;
    public TweenPosition m_TWP;
    /// <summary>
    /// Tracks whether a finger tween is running. StartShowing only launches a new tween while this
    /// is None, and OnTwpFnished, EndStep or Reset set it back.
    /// </summary>
    private enum TwpStates :byte
    {
        None = 0,
        Move
    }
    TwpStates m_TwpState = TwpStates.None;

    private string _TouchedSpriteName = "Touch_1";
    private string _UnTouchedSpriteName = "Touch_0";

    private float _TwpDuration = 1f;
    private float _TwpDelay = 1f;

    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void FirstRender()
    {
        // Stores the completion label's scale tween in the inherited m_TWS field before all labels
        // are shown.
        m_TWS = m_LblCompleteTS;

        m_LblStart.SetActive(true);
        m_LblInfo.SetActive(true);
        m_LblComplete.SetActive(true);

        // All three labels are made active and their scale tweens played backwards; EndFirstRender
        // hides them again.
        m_LblStartTS.PlayReverse();
        m_LblInfoTS.PlayReverse();
        m_LblCompleteTS.PlayReverse();

    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void EndFirstRender()
    {
        m_LblStart.SetActive(false);
        m_LblInfo.SetActive(false);
        m_LblComplete.SetActive(false);
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void OnEnter()
    {
        base.OnEnter();
        // Reset leaves m_State at StartWaiting, but it is overwritten with Enter below, so while
        // it stays Enter, Execute only checks for completion.
        Reset();

        GlobalVariables.m_IsChangeWeaponForbidden = true;
        GlobalVariables.m_IsJumpForbidden = true;
        GlobalVariables.m_IsActivateSpellForbidden = true;
        GlobalVariables.m_IsDrawWeaponForbidden = false;
        GlobalVariables.m_IsThrowArrowForbidden = true;
        // Clearing the right-attack flags means only attacks made during this step can complete
        // it.
        GlobalVariables.m_TutorialDrawRightLow = false;
        GlobalVariables.m_TutorialRightLowAttack = false;
        GlobalVariables.m_TutorialDrawRightHigh = false;
        GlobalVariables.m_TutorialRightHighAttack = false;
        GlobalVariables.m_TutorialJump = false;

        m_State = StepStates.Enter;
        StartCoroutine(Entering());
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void Execute()
    {
        // Completion is tested before any state handling, so a qualifying attack ends the step
        // even in the middle of a demonstration.
        if (CheckComplete())
        {
            return;
        }

        if (m_State == StepStates.StartWaiting)
        {
            m_State = StepStates.Waiting;
            DeactivateAllLabels();
            LabelPlayReverse(m_LblStart, m_LblStartTS);

            //reset finger
            m_FingerSprite.spriteName = _UnTouchedSpriteName;
            // Puts the finger back under its container at the origin, undoing the reparent to the
            // UI root done by RepositionGui.
            ResetFingerTransform();
            StartCoroutine(Waiting());
        }
        else if (m_State == StepStates.StartShowing)
        {
            m_State = StepStates.Showing;

            if (m_TwpState == TwpStates.None)
            {
                DeactivateAllLabels();
                LabelPlayReverse(m_LblInfo, m_LblInfoTS);

                m_SliceRToLContainer.gameObject.SetActive(true);
                m_FingerContainerGO.SetActive(true);

                StartCoroutine(TouchToScreen());
                m_TwpState = TwpStates.Move;

                StartCoroutine(RepositionGui());

                // These endpoints are read while the finger still sits under its container;
                // RepositionGui recomputes them relative to m_UIGO 0.2 s later.
                m_TWP.from = m_FingerTransform.localPosition;
                m_TWP.to = m_SliceRToLContainer.localPosition;

                //reset
                m_TWP.duration = _TwpDuration;
                m_TWP.ResetToBeginning();
                // Reset set m_TWP.delay to _TwpDelay (1 s), so the reparent at 0.2 s and the
                // touched sprite at 0.5 s both happen before the finger starts its 1 s move.
                m_TWP.PlayForward();
            }
        }
        else if (m_State == StepStates.Showing)
        {

        }
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private bool CheckComplete()
    {
        // Either attack height counts, so one right attack of either kind completes the step.
        if (GlobalVariables.m_TutorialRightLowAttack || GlobalVariables.m_TutorialRightHighAttack)
        {
            m_State = StepStates.Completed;

            DeactivateAllLabels();
            LabelPlayForward(m_LblComplete, m_LblCompleteTS);

            m_SliceRToLContainer.gameObject.SetActive(false);
            m_FingerContainerGO.SetActive(false);

            //turn off pulsing all such finger components
            ResetFingerTransform();
            // Disabling the tween component stops a finger tween that is still playing.
            m_TWP.enabled = false;

            StartCoroutine(Complete());
            return true;
        }

        return false;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator RepositionGui()
    {
        yield return new WaitForSeconds(_TwpDelay * 0.2f);
        // Assigning Transform.parent keeps the world position, so the localPosition read next is
        // the same point measured relative to m_UIGO.
        m_FingerTransform.parent = m_UIGO.transform;
        m_TWP.from = m_FingerTransform.localPosition;
        m_TWP.to = m_SliceRToLContainer.localPosition;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void Reset()
    {
        base.Reset();

        m_TwpState = TwpStates.None;
        m_State = StepStates.StartWaiting;

        ResetFingerTransform();

        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        m_TWP.delay = _TwpDelay;

        m_SliceRToLContainer.gameObject.SetActive(false);
        m_FingerContainerGO.SetActive(false);
        DeactivateAllLabels();
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private void ResetFingerTransform()
    {
        m_FingerTransform.parent = m_FingerContainerGO.transform;
        m_FingerTransform.localPosition = Vector3.zero;
        m_FingerTransform.localRotation = Quaternion.identity;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private void DeactivateAllLabels()
    {
        m_LblStart.SetActive(false);
        m_LblInfo.SetActive(false);
        m_LblComplete.SetActive(false);
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator TouchToScreen()
    {
        yield return new WaitForSeconds(_TwpDelay * 0.5f);
        m_FingerSprite.spriteName = _TouchedSpriteName;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator UnTouchedToScreeen()
    {
        yield return new WaitForSeconds(_TwpDelay * 0.5f);
        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        StartCoroutine(EndStep());
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator EndStep()
    {
        // After the inherited m_WaitingTime pause, the step returns to StartWaiting and hides the
        // marker and finger, so Execute restarts the demonstration.
        yield return new WaitForSeconds(m_WaitingTime);
        m_TwpState = TwpStates.None;
        m_State = StepStates.StartWaiting;

        m_SliceRToLContainer.gameObject.SetActive(false);
        m_FingerContainerGO.SetActive(false);
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void OnTwpFnished()
    {
        // Public entry that closes one tween cycle: it clears the tween state and starts the 0.5 s
        // release. Within this class it is the only path to UnTouchedToScreeen and EndStep.
        m_TwpState = TwpStates.None;
        StartCoroutine(UnTouchedToScreeen());
    }
}
