/*
 * Runs the jump tutorial step: only jumping is allowed, and a finger is shown flicking upward
 * beside an arrow until GlobalVariables.m_TutorialJump is set. Execute starts the inherited
 * Waiting coroutine from StartWaiting. At StartShowing it shows the info label and arrow,
 * reparents the finger to the UI root through RepositionGui, and plays a 0.25 s position tween
 * toward m_MoveDirectionTransform. OnTwpFnished clears the tween state and chains
 * UnTouchedToScreeen and EndStep, which return m_State to StartWaiting so the demonstration loops.
 * CheckComplete runs first in Execute; once the step is Completed, every later call stops there.
 */
using UnityEngine;
///////////////////////////////////////////////////////////////////////////////////////////////////
public class TutorialJumpStep : TutorialStepBase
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

    public Transform m_MoveUpArrowContainer;
    public GameObject m_FingerContainerGO;
    public Transform m_FingerTransform;
    public UISprite m_FingerSprite;
    public TweenPosition m_TWP;
    private enum TwpStates :byte
    {
        None = 0,
        Move
    }
    /// <summary>
    /// None lets StartShowing launch a tween. Move blocks a second launch until OnTwpFnished,
    /// EndStep or Reset clears it.
    /// </summary>
    TwpStates m_TwpState = TwpStates.None;

    /// <summary>
    /// The finger tween's target; the arrow container is only shown and is never used as a target.
    /// </summary>
    public Transform m_MoveDirectionTransform;

    private string _TouchedSpriteName = "Touch_1";
    private string _UnTouchedSpriteName = "Touch_0";

    /// <summary>
    /// The short duration makes the finger movement a quick flick, while m_TWP.delay is still
    /// _TwpDelay (1 s), set in Reset.
    /// </summary>
    private float _TwpDuration = 0.25f;
    private float _TwpDelay = 1f;

    ///////////////////////////////////////////////////////////////////////////////////////////////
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
        Reset();

        GlobalVariables.m_IsChangeWeaponForbidden = true;
        GlobalVariables.m_IsJumpForbidden = false;
        GlobalVariables.m_IsActivateSpellForbidden = true;
        GlobalVariables.m_IsDrawWeaponForbidden = true;
        GlobalVariables.m_IsThrowArrowForbidden = true;
        // Cleared so only a jump made during this step counts.
        GlobalVariables.m_TutorialJump = false;

        DeactivateAllLabels();
        // The start label plays on entry; Execute hides all labels again when it reaches
        // StartWaiting.
        LabelPlayReverse(m_LblStart, m_LblStartTS);

        m_State = StepStates.Enter;
        // m_State is set to Enter after Reset's StartWaiting, so while it stays Enter, Execute
        // only checks for completion.
        StartCoroutine(Entering());
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void Execute()
    {
        if (CheckComplete())
        {
            return;
        }

        if (m_State == StepStates.StartWaiting)
        {
            m_State = StepStates.Waiting;
            DeactivateAllLabels();

            //reset finger
            m_FingerSprite.spriteName = _UnTouchedSpriteName;
            // Returns the finger from the UI root to its container at the origin, so each
            // demonstration starts from the same place.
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

                m_MoveUpArrowContainer.gameObject.SetActive(true);
                m_FingerContainerGO.SetActive(true);

                StartCoroutine(TouchToScreen());
                m_TwpState = TwpStates.Move;

                StartCoroutine(RepositionGui());

                // These endpoints are relative to the finger container; RepositionGui replaces
                // them with m_UIGO-relative ones 0.2 s later, before the 1 s tween delay ends.
                m_TWP.from = m_FingerTransform.localPosition;
                m_TWP.to = m_MoveDirectionTransform.localPosition;

                //reset
                m_TWP.duration = _TwpDuration;
                m_TWP.ResetToBeginning();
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
        if (m_State == StepStates.Completed)
        {
            return true;
        }

        if (GlobalVariables.m_TutorialJump)
        {
            m_State = StepStates.Completed;

            DeactivateAllLabels();
            LabelPlayForward(m_LblComplete, m_LblCompleteTS);

            m_MoveUpArrowContainer.gameObject.SetActive(false);
            m_FingerContainerGO.SetActive(false);

            //turn off pulsing all such finger components
            ResetFingerTransform();
            // Disabling the tween stops any flick still playing, so the finger does not keep
            // moving after completion.
            m_TWP.enabled = false;

            StartCoroutine(Complete());
            return true;
        }

        return false;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private void DeactivateAllLabels()
    {
        m_LblStart.SetActive(false);
        m_LblInfo.SetActive(false);
        m_LblComplete.SetActive(false);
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

        m_MoveUpArrowContainer.gameObject.SetActive(false);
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
    private System.Collections.IEnumerator RepositionGui()
    {
        yield return new WaitForSeconds(_TwpDelay * 0.2f);
        // Transform.parent keeps the world position, so the localPosition read next is the same
        // point measured relative to m_UIGO.
        m_FingerTransform.parent = m_UIGO.transform;
        m_TWP.from = m_FingerTransform.localPosition;
        m_TWP.to = m_MoveDirectionTransform.localPosition;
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
        // Releases the finger 0.25 s after the flick ends, half the 0.5 s press delay used in
        // TouchToScreen.
        yield return new WaitForSeconds(_TwpDelay * 0.25f);
        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        StartCoroutine(EndStep());
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator EndStep()
    {
        yield return new WaitForSeconds(m_WaitingTime);
        // The tween state is cleared even after completion. The step state and visibility are only
        // changed while the step is still running.
        m_TwpState = TwpStates.None;
        if (m_State != StepStates.Completed)
        {
            m_State = StepStates.StartWaiting;
            m_MoveUpArrowContainer.gameObject.SetActive(false);
            m_FingerContainerGO.SetActive(false);
        }
        
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void OnTwpFnished()
    {
        // Public entry that closes one flick; within this class it is the only path to
        // UnTouchedToScreeen and EndStep.
        m_TwpState = TwpStates.None;
        StartCoroutine(UnTouchedToScreeen());
    }
}
