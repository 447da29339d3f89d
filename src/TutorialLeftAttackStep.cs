/*
 * Runs the left-attack tutorial step. Only drawing the weapon is allowed, and the step completes
 * once the player has drawn both left low and left high and then made either left attack. The
 * demonstration has two phases driven by m_TwpState. First a position tween slides the finger to
 * the left arrow (MoveLeft). Then OnTwpFnished starts StartMoveUpDown, after which Execute rocks
 * the finger container up, down and up again by rotating it a little on each call. UnTouchToScreen
 * and EndStep then return m_State to StartWaiting, where Execute clears the flags and the rotation
 * so each attempt starts fresh.
 */
using UnityEngine;
//////////////////////////////////////////////////////////////////////////////////////////////////////
public class TutorialLeftAttackStep : TutorialStepBase
{
    public GameObject m_LblStart;
    [SerializeField]
    public TweenScale m_LblStartTS;
    public GameObject m_LblMoveLeft;
    [SerializeField]
    public TweenScale m_LblMoveLeftTS;
    public GameObject m_LblMoveUpDown;
    [SerializeField]
    public TweenScale m_LblMoveUpDownTS;
    public GameObject m_LblComplete;
    [SerializeField]
    public TweenScale m_LblCompleteTS;

    public Transform m_LeftArrowContainer;
    public Transform m_UpArrowContainer;
    public Transform m_DownArrowContainer;
    public GameObject m_FingerContainerGO;
    public Transform m_FingerTransform;
    public UISprite m_FingerSprite;
    public TweenPosition m_TWP;
    private enum TwpStates :byte
    {
        None = 0,
        MoveLeft,
        MoveUp,
        MoveDown
    }
    TwpStates m_TwpState = TwpStates.None;
    /// <summary>
    /// Counts upward sweeps in the rocking phase. StartMoveUpDown sets it to 1, the first turn
    /// downward raises it to 2, and the next upward limit then ends the phase.
    /// </summary>
    private int _MoveUpCount;
    /// <summary>
    /// Running sum of _RotationStep in the current direction, compared with plus or minus
    /// _RotationLimit to reverse; the container actually turns twice this amount.
    /// </summary>
    private float _TotalRotation;

    private string _TouchedSpriteName = "Touch_1";
    private string _UnTouchedSpriteName = "Touch_0";

    private float _TwpDuration = 0.5f;
    private float _TWPDelay = 1f;
    /// <summary>
    /// With step 1 and limit 20, one swing from -20 to +20 takes 40 Execute calls and turns the
    /// container 80 degrees.
    /// </summary>
    private float _RotationStep = 1f;
    private float _RotationLimit = 20f;

    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void FirstRender()
    {
        m_TWS = m_LblCompleteTS;

        m_LblStart.SetActive(true);
        m_LblMoveLeft.SetActive(true);
        m_LblMoveUpDown.SetActive(true);
        m_LblComplete.SetActive(true);

        m_LblStartTS.PlayReverse();
        m_LblMoveLeftTS.PlayReverse();
        m_LblMoveUpDownTS.PlayReverse();
        m_LblCompleteTS.PlayReverse();
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void EndFirstRender()
    {
        m_LblStart.SetActive(false);
        m_LblMoveLeft.SetActive(false);
        m_LblMoveUpDown.SetActive(false);
        m_LblComplete.SetActive(false);
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void OnEnter()
    {
        base.OnEnter();
        Reset();

        GlobalVariables.m_IsChangeWeaponForbidden = true;
        GlobalVariables.m_IsJumpForbidden = true;
        GlobalVariables.m_IsActivateSpellForbidden = true;
        GlobalVariables.m_IsDrawWeaponForbidden = false;
        GlobalVariables.m_IsThrowArrowForbidden = true;
        GlobalVariables.m_TutorialDrawLeftLow = false;
        GlobalVariables.m_TutorialLeftLowAttack = false;
        GlobalVariables.m_TutorialDrawLeftHigh = false;
        GlobalVariables.m_TutorialLeftHighAttack = false;

        m_TwpState = TwpStates.None;
        ArrowVisibility(false, false, false);

        DeactivateAllLabels();
        LabelPlayReverse(m_LblStart, m_LblStartTS);

        m_State = StepStates.Enter;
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
            // The draw and attack flags are cleared on each new cycle, so both draws and the
            // attack must happen within the same attempt.
            _MoveUpCount = 0;
            GlobalVariables.m_TutorialDrawLeftLow = false;
            GlobalVariables.m_TutorialLeftLowAttack = false;
            GlobalVariables.m_TutorialDrawLeftHigh = false;
            GlobalVariables.m_TutorialLeftHighAttack = false;

            m_State = StepStates.Waiting;
            DeactivateAllLabels();

            //reset finger
            m_FingerSprite.spriteName = _UnTouchedSpriteName;
            // The rocking phase leaves the container rotated, at +40 degrees when it ends, so the
            // rotation is cleared here before the next demonstration.
            m_FingerContainerGO.transform.localRotation = Quaternion.identity;
            ResetFingerTransform();
            StartCoroutine(Waiting());
        }
        else if (m_State == StepStates.StartShowing)
        {
            m_State = StepStates.Showing;

            if (m_TwpState == TwpStates.None)
            {
                DeactivateAllLabels();
                LabelPlayReverse(m_LblMoveLeft, m_LblMoveLeftTS);

                m_LeftArrowContainer.gameObject.SetActive(true);
                m_UpArrowContainer.gameObject.SetActive(true);
                m_DownArrowContainer.gameObject.SetActive(true);
                m_FingerContainerGO.SetActive(true);

                //change finger parent temporarily
                m_FingerTransform.parent = m_UIGO.transform;

                StartCoroutine(TouchToScreen());
                // While the state is MoveLeft, the Showing branch of Execute does nothing;
                // OnTwpFnished is what moves on to the rocking phase.
                m_TwpState = TwpStates.MoveLeft;

                StartCoroutine(RepositionGui());

                // Only the left arrow shows during the slide; the up and down arrows switched on
                // above are hidden again here.
                ArrowVisibility(true, false, false);

                //reset
                m_TWP.from = new Vector3(m_FingerTransform.localPosition.x, m_LeftArrowContainer.localPosition.y, m_FingerTransform.localPosition.z);
                // from keeps the finger's x and z but takes the left arrow's y, so the finger
                // slides horizontally at the arrow's height. Both points are relative to m_UIGO
                // because the finger was reparented above.
                m_TWP.to = m_LeftArrowContainer.localPosition;
                m_TWP.duration = _TwpDuration; 
                m_TWP.ResetToBeginning();
                m_TWP.PlayForward();
            }

        }
        else if (m_State == StepStates.Showing)
        {
            // Rocking phase: each Execute call moves the container by a fixed step, so the speed
            // depends on how often Execute is called.
            if (m_TwpState == TwpStates.MoveUp)
            {
                _TotalRotation += _RotationStep;
                // The container turns about Vector3.back by twice _RotationStep per call, so the
                // sum reaching 20 from 0 means a 40-degree turn.
                m_FingerContainerGO.transform.Rotate(Vector3.back, _RotationStep * 2);
                if (_TotalRotation >= _RotationLimit)
                {
                    // _MoveUpCount starts at 1, so the first upward limit turns downward and sets
                    // it to 2; the second upward limit ends the phase, giving up, down, up.
                    if (_MoveUpCount < 2)
                    {
                        _MoveUpCount++;
                        m_TwpState = TwpStates.MoveDown;

                        //arrow visibility
                        ArrowVisibility(true, false, true);
                    }
                    else
                    {
                        // The sum is zeroed here, but the container's rotation is only cleared
                        // when Execute next reaches StartWaiting.
                        _TotalRotation = 0.0f;
                        m_TwpState = TwpStates.None;
                        StartCoroutine(UnTouchToScreen());
                    }
                }
            }
            else if (m_TwpState == TwpStates.MoveDown)
            {
                _TotalRotation -= _RotationStep;
                m_FingerContainerGO.transform.Rotate(Vector3.back, -_RotationStep * 2);
                // The downward swing runs until the sum reaches -20, a full 40 steps from +20.
                if (_TotalRotation <= -_RotationLimit)
                {
                    m_TwpState = TwpStates.MoveUp;

                    //arrow visibility
                    ArrowVisibility(true, true, false);
                }
            }
        }
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private void ArrowVisibility(bool leftArrowVisibility, bool upArrowVisibility, bool downArrowVisibility)
    {
        m_LeftArrowContainer.gameObject.SetActive(leftArrowVisibility);
        m_UpArrowContainer.gameObject.SetActive(upArrowVisibility);
        m_DownArrowContainer.gameObject.SetActive(downArrowVisibility);
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private bool CheckComplete()
    {
        if (m_State == StepStates.Completed)
        {
            return true;
        }

        // Both draw directions must have been seen before an attack counts; an attack at either
        // height then completes the step.
        if (GlobalVariables.m_TutorialDrawLeftLow && GlobalVariables.m_TutorialDrawLeftHigh)
        {
            if (GlobalVariables.m_TutorialLeftHighAttack || GlobalVariables.m_TutorialLeftLowAttack)
            {
                m_State = StepStates.Completed;

                DeactivateAllLabels();
                LabelPlayForward(m_LblComplete, m_LblCompleteTS);

                m_LeftArrowContainer.gameObject.SetActive(false);
                m_UpArrowContainer.gameObject.SetActive(false);
                m_DownArrowContainer.gameObject.SetActive(false);

                //turn off pulsing all such finger components
                ResetFingerTransform();
                m_FingerContainerGO.SetActive(false);

                StartCoroutine(Complete());
                return true;
            }
        }

        return false;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private void DeactivateAllLabels()
    {
        m_LblStart.SetActive(false);
        m_LblMoveLeft.SetActive(false);
        m_LblMoveUpDown.SetActive(false);
        m_LblComplete.SetActive(false);
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator RepositionGui()
    {
        yield return new WaitForSeconds(_TWPDelay * 0.2f);
        // Only the target is refreshed after 0.2 s; from was already set relative to m_UIGO when
        // the slide started.
        m_TWP.to = m_LeftArrowContainer.localPosition;
    }
    //////////////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator TouchToScreen()
    {
        yield return new WaitForSeconds(_TWPDelay * 0.5f);
        m_FingerSprite.spriteName = _TouchedSpriteName;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator UnTouchToScreen()
    {
        yield return new WaitForSeconds(_TWPDelay * 0.5f);
        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        StartCoroutine(EndStep());
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator EndStep()
    {
        // Stops a StartMoveUpDown that is still waiting. The string form of StopCoroutine only
        // affects coroutines started by name, as OnTwpFnished starts it.
        StopCoroutine("StartMoveUpDown");
        yield return new WaitForSeconds(m_WaitingTime);
        if (m_State != StepStates.Completed)
        {
            m_TwpState = TwpStates.None;
            m_State = StepStates.StartWaiting;

            m_LeftArrowContainer.gameObject.SetActive(false);
            m_UpArrowContainer.gameObject.SetActive(false);
            m_DownArrowContainer.gameObject.SetActive(false);
            m_FingerContainerGO.SetActive(false);
        }

    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public void OnTwpFnished()
    {
        // Public entry that advances the demonstration after the slide. It does nothing once the
        // step is complete or when m_TwpState is not MoveLeft.
        if (m_State == StepStates.Completed)
        {
            return;
        }

        if (m_TwpState == TwpStates.MoveLeft)
        {
            DeactivateAllLabels();
            LabelPlayReverse(m_LblMoveUpDown, m_LblMoveUpDownTS);

            //change finger parent again
            m_FingerTransform.parent = m_FingerContainerGO.transform;

            // Started by name so EndStep can stop it with StopCoroutine("StartMoveUpDown").
            StartCoroutine("StartMoveUpDown");
        }
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator StartMoveUpDown()
    {
        // After a 0.25 s pause the up arrow appears and Execute begins rocking, with _MoveUpCount
        // restarting at 1.
        yield return new WaitForSeconds(_TWPDelay * 0.25f);
        ArrowVisibility(true, true, false);
        m_TwpState = TwpStates.MoveUp;
        _MoveUpCount = 1;
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void Reset()
    {
        base.Reset();

        m_TwpState = TwpStates.None;
        m_State = StepStates.StartWaiting;

        ResetFingerTransform();
        
        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        // A 1 s tween delay, so RepositionGui at 0.2 s and the touched sprite at 0.5 s both fire
        // before the slide begins.
        m_TWP.delay = _TWPDelay;

        ArrowVisibility(false, false, false);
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
}
