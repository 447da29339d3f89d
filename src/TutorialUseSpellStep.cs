/*
 * A tutorial step that teaches picking up and then casting a spell. It moves through StepStates
 * and its own UseSpellStates on repeated Execute calls. OnEnter locks some player actions and
 * starts in the take phase. A spawned spell gets an on-screen indicator until the runner takes it,
 * or until the player moves away from it, which resets the step to waiting. In the use phase,
 * spell activation is unlocked and an animated finger tween shows the gesture. OnTwpFnished then
 * chains coroutines back to waiting. The step completes whenever the global use-spell flag is set.
 */
using UnityEngine;
using System.Collections;

public class TutorialUseSpellStep : TutorialStepBase
{
    /// <summary>
    /// None means the finger tween may be started. Move blocks restarting it until OnTwpFnished.
    /// </summary>
    private enum TwpStates : byte
    {
        None = 0,
        Move
    }
    public enum UseSpellStates : byte
    {
        None = 0,
        WaitForTakeTheSpell,
        WaitForUseTheSpell,
    }
    public GameObject m_LblStart;
    public TweenScale m_LblStartTS;
    public GameObject m_LblTakeSpell;
    public TweenScale m_LblTakeSpellTS;
    public GameObject m_LblUseSpell;
    public TweenScale m_LblUseSpellTS;
    public GameObject m_LblComplete;
    public TweenScale m_LblCompleteTS;
    public Transform m_MoveDownArrowContainer;
    public GameObject m_FingerContainerGO;
    public Transform m_FingerTransform;
    public UISprite m_FingerSprite;
    public TweenPosition m_TWP;
    private TwpStates m_TwpState;
    public GameObject m_SpellPrefab;
    /// <summary>
    /// Null means no spell is spawned yet. Only element 0 is ever read.
    /// </summary>
    private Transform[] _SpellTransforms;
    public UseSpellStates m_USS;
    private SpellBase _CurrentSpellBase;
    private Transform _CurrentSpellTransform;
    private WayPoint _CurrentWayPoint;
    /// <summary>
    /// Zero means no distance sample has been taken for the current spell.
    /// </summary>
    private float _PrevDistanceBetweenPlayerAndSpell;
    private float _CurrentDistanceBetweenPlayerAndSpell;
    private string _TouchedSpriteName = "Touch_1";
    private string _UnTouchedSpriteName = "Touch_0";
    private float _TwpDuration = 0.25f;
    /// <summary>
    /// The finger coroutines derive their timing from this delay. With 1s, reposition fires at
    /// 0.2s, the touch sprite at 0.5s and the untouch sprite at 0.25s.
    /// </summary>
    private float _TwpDelay = 1f;
    public Transform m_MoveDirectionTransform;
    private Vector3 _ModifiedSpellPosition;
    public Vector3 _SpellScreenPosition;
    public Camera m_MainCamera;
    private Vector3 m_TempPosition;
    public GameObject m_SpellIndicatorContainerGO;
    public UISprite m_SpellIndicatorContainerSprite;
    /// <summary>
    /// Set in OnEnter to 10% of screen width and 20% of height. On a 1920x1080 screen that is 192
    /// by 216.
    /// </summary>
    public float _IndicatorWith;
    public float _IndicatorHeight;
    private float _IndicatorHeightRatio = .2f;
    private float _IndicatorWithRatio = .1f;
    /// <summary>
    /// Activates every label and plays each tween in reverse, and points the base tween field at
    /// the completion label. EndFirstRender hides them all again.
    /// </summary>
    public void FirstRender()
    {
        m_TWS = this.m_LblCompleteTS;
        m_LblStart.SetActive(true);
        m_LblTakeSpell.SetActive(true);
        m_LblUseSpell.SetActive(true);
        m_LblComplete.SetActive(true);

        m_LblStartTS.PlayReverse();
        m_LblTakeSpellTS.PlayReverse();
        m_LblUseSpellTS.PlayReverse();
        m_LblCompleteTS.PlayReverse();
    }
    public void EndFirstRender()
    {
        m_LblStart.SetActive(false);
        m_LblTakeSpell.SetActive(false);
        m_LblUseSpell.SetActive(false);
        m_LblComplete.SetActive(false);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Reset runs first, so the phase and step state set below override its values.
        Reset();
        _IndicatorHeight = (float)Screen.height * _IndicatorHeightRatio;
        _IndicatorWith = (float)Screen.width * _IndicatorWithRatio;
        // Changing weapon, jumping and activating spells are blocked; drawing and shooting stay
        // allowed. The completion flag is cleared so CheckComplete does not fire at once.
        GlobalVariables.m_IsChangeWeaponForbidden = true;
        GlobalVariables.m_IsJumpForbidden = true;
        GlobalVariables.m_IsActivateSpellForbidden = true;
        GlobalVariables.m_IsDrawWeaponForbidden = false;
        GlobalVariables.m_IsThrowArrowForbidden = false;
        GlobalVariables.m_TutorialUseSpell = false;
        m_TwpState = TwpStates.None;
        m_USS = UseSpellStates.WaitForTakeTheSpell;

        DeactivateAllLabels();
        LabelPlayReverse(m_LblStart, m_LblStartTS);

        m_State = StepStates.Enter;

        StartCoroutine(Entering());
    }

    public override void Execute()
    {
        // Completion is checked before any state handling. Once Completed, Execute does nothing
        // further.
        if (CheckComplete()) return;

        if (m_State == StepStates.StartWaiting)
        {
            m_State = StepStates.Waiting;
            ResetFingerTransform();
            DeactivateAllLabels();
            StartCoroutine(Waiting());
        }
        else if (m_State == StepStates.StartShowing)
        {
            m_State = StepStates.Showing;
            if (m_USS == UseSpellStates.WaitForTakeTheSpell)
            {
                DeactivateAllLabels();
                LabelPlayReverse(m_LblTakeSpell, m_LblTakeSpellTS);
                m_MoveDownArrowContainer.gameObject.SetActive(false);
                m_FingerContainerGO.SetActive(false);

                // Spawns only when no spell is tracked, so revisiting this state keeps the
                // existing spell.
                if (_SpellTransforms == null)
                {
                    CreateSpell();
                }
            }
            else if (m_USS == UseSpellStates.WaitForUseTheSpell)
            {
                // Spell activation is unlocked only in the use phase.
                GlobalVariables.m_IsActivateSpellForbidden = false;
                // Prevents restarting the finger tween while it is still running.
                if (m_TwpState == TwpStates.None)
                {
                    DeactivateAllLabels();
                    LabelPlayReverse(m_LblUseSpell, m_LblUseSpellTS);
                    m_MoveDownArrowContainer.gameObject.SetActive(true);
                    m_FingerContainerGO.SetActive(true);

                    // The coroutines change the sprite and reparent the finger partway through the
                    // tween's delay. The tween runs from the finger to the move-direction x at the
                    // arrow container's height.
                    StartCoroutine(TouchToScreen());
                    m_TwpState = TwpStates.Move;
                    StartCoroutine(RepositionGui());
                    m_TWP.from = m_FingerTransform.localPosition;
                    m_TWP.to = new Vector3(m_MoveDirectionTransform.localPosition.x, m_MoveDownArrowContainer.localPosition.y, m_MoveDownArrowContainer.localPosition.z);
                    m_TWP.ResetToBeginning();
                    m_TWP.PlayForward();
                }
            }
        }
        else if (m_State == StepStates.Showing)
        {
            if (m_USS == UseSpellStates.WaitForTakeTheSpell)
            {
                FollowTheSpell();
                
                // Walking past the spell takes priority over having taken it. The spell reference
                // is dropped so the next showing spawns a fresh one.
                if (CheckPlayerPassed())
                {
                    // Clears the sample so the next spell starts a new distance sequence.
                    _PrevDistanceBetweenPlayerAndSpell = 0f;
                    _SpellTransforms = null;
                    m_State = StepStates.StartWaiting;
                    m_SpellIndicatorContainerGO.SetActive(false);
                }
                else if (GlobalVariables.m_Runner.m_TakenSpellData != null)
                {
                    m_USS = UseSpellStates.WaitForUseTheSpell;
                    m_State = StepStates.StartShowing;
                    m_SpellIndicatorContainerGO.SetActive(false);
                }
            }
        }
    }

    void FollowTheSpell()
    {
        if (_SpellTransforms != null)
        {
            // Projects a point 1 unit above the spell's symbol to screen space.
            m_TempPosition = _SpellTransforms[0].GetComponent<SpellBase>().m_SymbolTransform.position;
            m_TempPosition.y += 1f;
            _ModifiedSpellPosition = m_TempPosition;
            _SpellScreenPosition = m_MainCamera.WorldToScreenPoint(_ModifiedSpellPosition);

            // The anchors center a box of the indicator size on that point. For x=500 and width
            // 192, left is 404 and right is 596. Values are truncated to int.
            m_SpellIndicatorContainerSprite.leftAnchor.absolute = (int)(_SpellScreenPosition.x - _IndicatorWith * .5f);
            m_SpellIndicatorContainerSprite.rightAnchor.absolute = (int)(_SpellScreenPosition.x - _IndicatorWith * .5f + _IndicatorWith);
            m_SpellIndicatorContainerSprite.topAnchor.absolute = (int)(_SpellScreenPosition.y + _IndicatorHeight * .5f);
            m_SpellIndicatorContainerSprite.bottomAnchor.absolute = (int)(_SpellScreenPosition.y + _IndicatorHeight * .5f - _IndicatorHeight);

            m_SpellIndicatorContainerGO.SetActive(true);
        }
        else
        {
            m_SpellIndicatorContainerGO.SetActive(false);
        }
    }

    /// <summary>
    /// Returns true when the step is or has just become complete. On the transition it plays the
    /// completion label forward, hides the hints and starts the Complete coroutine.
    /// </summary>
    bool CheckComplete()
    {
        if (m_State == StepStates.Completed) 
            return true;
        
        if (GlobalVariables.m_TutorialUseSpell)
        {
            m_State = StepStates.Completed;
            DeactivateAllLabels();
            LabelPlayForward(m_LblComplete, m_LblCompleteTS);
            m_MoveDownArrowContainer.gameObject.SetActive(false);
            m_FingerContainerGO.SetActive(false);
            ResetFingerTransform();
                
            StartCoroutine(Complete());
            
            return true;
        }
        return false;
    }
    
    void DeactivateAllLabels()
    {
        m_LblStart.SetActive(false);
        m_LblTakeSpell.SetActive(false);
        m_LblUseSpell.SetActive(false);
        m_LblComplete.SetActive(false);
    }

    private void CreateSpell()
    {
        _SpellTransforms = GlobalVariables.m_SpawnManager.SpellSpawn();
    }
    
    /// <summary>
    /// Returns true once the player-to-spell distance grows between calls, meaning the player is
    /// moving away. For samples 10, 8, 9 it returns true on the third. A missing spell or the first
    /// sample returns false.
    /// </summary>
    private bool CheckPlayerPassed()
    {
        _CurrentSpellTransform = _SpellTransforms[0];
        
        if (_CurrentSpellTransform != null)
        {
            _CurrentDistanceBetweenPlayerAndSpell = Vector3.Distance(GlobalVariables.m_PlayerTransform.position, _CurrentSpellTransform.position);
            
            if (_PrevDistanceBetweenPlayerAndSpell != 0f)
            {
                if (_PrevDistanceBetweenPlayerAndSpell < _CurrentDistanceBetweenPlayerAndSpell)
                {
                    return true;
                }
                else
                {
                    _PrevDistanceBetweenPlayerAndSpell = _CurrentDistanceBetweenPlayerAndSpell;
                }
            }
            else
            {
                _PrevDistanceBetweenPlayerAndSpell = _CurrentDistanceBetweenPlayerAndSpell;
            }
            return false;
        }
        return false;
    }

    public override void Reset()
    {
        base.Reset();
        m_TwpState = TwpStates.None;
        m_USS = UseSpellStates.None;
        m_State = StepStates.StartWaiting;
        _SpellTransforms = null;
        ResetFingerTransform();
        // Resets the finger sprite, tween timing and distance sample so a re-entered step starts
        // from scratch.
        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        m_TWP.duration = _TwpDuration;
        m_TWP.delay = _TwpDelay;
        m_MoveDownArrowContainer.gameObject.SetActive(false);
        m_FingerContainerGO.SetActive(false);
        m_SpellIndicatorContainerGO.SetActive(false);
        _PrevDistanceBetweenPlayerAndSpell = 0f;
        DeactivateAllLabels();
    }

    /// <summary>
    /// Undoes the reparenting done by RepositionGui and zeroes the finger's local pose.
    /// </summary>
    private void ResetFingerTransform()
    {
        m_FingerTransform.parent = m_FingerContainerGO.transform;
        m_FingerTransform.localPosition = Vector3.zero;
        m_FingerTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Setting parent keeps the world position, so the finger's local position changes. The tween
    /// endpoints are therefore recomputed in the new parent's space.
    /// </summary>
    IEnumerator RepositionGui()
    {
        yield return new WaitForSeconds(_TwpDelay * .2f);
        m_FingerTransform.parent = m_UIGO.transform;
        m_TWP.from = new Vector3(m_MoveDirectionTransform.localPosition.x, m_FingerTransform.localPosition.y, m_FingerTransform.localPosition.z); ;
        m_TWP.to = new Vector3(m_MoveDirectionTransform.localPosition.x, m_MoveDownArrowContainer.localPosition.y, m_MoveDownArrowContainer.localPosition.z);
    }

    IEnumerator TouchToScreen()
    {
        yield return new WaitForSeconds(_TwpDelay * .5f);
        m_FingerSprite.spriteName = _TouchedSpriteName;
    }

    /// <summary>
    /// After the untouch sprite appears, EndStep schedules the return to waiting.
    /// </summary>
    IEnumerator UnTouchedToScreeen()
    {
        yield return new WaitForSeconds(_TwpDelay * .25f);
        m_FingerSprite.spriteName = _UnTouchedSpriteName;
        StartCoroutine(EndStep());
    }

    /// <summary>
    /// The phase stays WaitForUseTheSpell, so the next showing replays the use hint unless the step
    /// has completed in the meantime.
    /// </summary>
    IEnumerator EndStep()
    {
        yield return new WaitForSeconds(m_WaitingTime);

        if (m_State != StepStates.Completed)
        {
            m_TwpState = TwpStates.None;
            m_State = StepStates.StartWaiting;
            m_MoveDownArrowContainer.gameObject.SetActive(false);
            m_FingerContainerGO.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the tween state so the hint can play again, then starts the untouch-and-end chain.
    /// </summary>
    public void OnTwpFnished()
    {
        m_TwpState = TwpStates.None;
        StartCoroutine(UnTouchedToScreeen());
    }
}
