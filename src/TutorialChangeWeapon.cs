/*
 * Runs the weapon-change tutorial step. Only weapon changing is allowed, and a tapping finger is
 * shown until GlobalVariables.m_TutorialChangeWeapon is set; the step then plays the completion
 * label and starts the inherited Complete coroutine. Execute moves from StartWaiting into the
 * inherited Waiting coroutine. Once m_State reaches StartShowing, Execute shows the info label and
 * starts a tap loop in which TouchToScreen and UnTouchedToScreeen call each other, counted by
 * _TouchCount. After m_WaitingTime, EndStep resets the count and returns to StartWaiting unless
 * the step has completed.
 */
using UnityEngine;
///////////////////////////////////////////////////////////////////////////////////////////////////
public class TutorialChangeWeapon : TutorialStepBase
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

    public GameObject m_FingerContainerGO;
    public UISprite m_FingerSprite;

    /// <summary>
    /// Counts taps in the current demonstration. TouchToScreen raises it, UnTouchedToScreeen stops
    /// looping once it reaches 2, and EndStep and Reset zero it.
    /// </summary>
    private int _TouchCount;

    private string _TouchedSpriteName = "Touch_1";
    private string _UnTouchedSpriteName = "Touch_0";

    /// <summary>
    /// Seconds for each half of a tap: 0.2 s before the press and 0.2 s before the release.
    /// </summary>
    private float _TouchTime = 0.2f;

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

        GlobalVariables.m_IsChangeWeaponForbidden = false;
        GlobalVariables.m_IsJumpForbidden = true;
        GlobalVariables.m_IsActivateSpellForbidden = true;
        GlobalVariables.m_IsDrawWeaponForbidden = true;
        GlobalVariables.m_IsThrowArrowForbidden = true;
        // Cleared so only a weapon change made during this step completes it.
        GlobalVariables.m_TutorialChangeWeapon = false;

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
            m_State = StepStates.Waiting;
            DeactivateAllLabels();
            StartCoroutine(Waiting());
        }
        else if (m_State == StepStates.StartShowing)
        {
            m_State = StepStates.Showing;
            DeactivateAllLabels();
            LabelPlayReverse(m_LblInfo, m_LblInfoTS);
            m_FingerContainerGO.SetActive(true);
            StartCoroutine(TouchToScreen());
        }
        else if (m_State == StepStates.Showing)
        {

        }
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private bool CheckComplete()
    {
        // Once completed, Execute returns straight away on every call, so the completion label and
        // the Complete coroutine start only once.
        if (m_State == StepStates.Completed)
        {
            return true;
        }

        if (GlobalVariables.m_TutorialChangeWeapon)
        {
            m_State = StepStates.Completed;

            DeactivateAllLabels();
            LabelPlayForward(m_LblComplete, m_LblCompleteTS);

            m_FingerContainerGO.SetActive(false);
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
    private System.Collections.IEnumerator TouchToScreen()
    {
        // The count rises before the wait. On the first pass it is 1 and the loop repeats; on the
        // second it is 2 and UnTouchedToScreeen hands off to EndStep. That gives two taps over
        // about 0.8 s.
        _TouchCount++;
        yield return new WaitForSeconds(_TouchTime);
        m_FingerSprite.spriteName = _TouchedSpriteName;
        StartCoroutine(UnTouchedToScreeen());
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator UnTouchedToScreeen()
    {
        yield return new WaitForSeconds(_TouchTime);
        m_FingerSprite.spriteName = _UnTouchedSpriteName;

        if (_TouchCount < 2)
        {
            StartCoroutine(TouchToScreen());
        }
        else
        {
            StartCoroutine(EndStep());
        }
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    private System.Collections.IEnumerator EndStep()
    {
        yield return new WaitForSeconds(m_WaitingTime);
        // A completion that arrived during the wait keeps its state. Otherwise the count is zeroed
        // so the next demonstration again shows two taps.
        if (m_State != StepStates.Completed)
        {
            _TouchCount = 0;
            m_State = StepStates.StartWaiting;
            m_FingerContainerGO.SetActive(false);
        }
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public override void Reset()
    {
        base.Reset();

        // m_State is left at Enter; within this class StartWaiting is assigned only by EndStep.
        m_State = StepStates.Enter;
        _TouchCount = 0;

        m_FingerSprite.spriteName = _UnTouchedSpriteName;

        m_FingerContainerGO.SetActive(false);
        DeactivateAllLabels();
    }
}
