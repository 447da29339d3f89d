/*
 * Runs the arrow-throwing tutorial step in four internal phases: a first kill with a thrown arrow,
 * a prompt to toggle the arrow type, the toggle itself, and a second kill. OnEnter resets the
 * step, makes sure the explosive arrow count is not zero, allows only throwing, and sizes the
 * finger hint from the screen. On StartShowing an enemy is spawned if none is tracked, and two
 * looping tap animations start. While Showing, a finger follows the enemy on screen until
 * CheckPlayerPassed reports the player moving away, which drops the enemy and returns to
 * StartWaiting.
 */
using UnityEngine;
using System.Collections;

public class TutorialThrowArrowStep : TutorialStepBase 
{
	public GameObject m_LblStart;
	public TweenScale m_LblStartTS;
	public GameObject m_LblInfo;
	public TweenScale m_LblInfoTS;
	public GameObject m_LblComplete;
	public TweenScale m_LblCompleteTS;	
	public GameObject m_LblInfoChangingArrowType;
	public TweenScale m_LblInfoChangingArrowTypeTS;
	public GameObject m_FingerContainerChangingArrowTypeGO;
	public UISprite m_FingerChangingArrowTypeSprite;
	public GameObject m_ToggleIndicatorArrowGO;
	/// <summary>
	/// Enemy spawned at StartShowing; while null, the next StartShowing spawns a new one.
	/// </summary>
	private Transform _EnemyTransform;	
	/// <summary>
	/// Read from _EnemyTransform by CheckPlayerPassed; CheckComplete advances no phase until it is
	/// set.
	/// </summary>
	private EnemyBase _EnemyBase;
	private Vector3 _ModifiedEnemyPosition;
	/// <summary>
	/// Last sampled player-enemy distance; 0 marks that no sample has been taken yet.
	/// </summary>
	private float _PrevDistanceBetweenPlayerAndEnemy;
	private float _CurrentDistanceBetweenPlayerAndEnemy;
	public GameObject m_FingerContainerGO;
	public UISprite m_FingerSprite;
	private string _TouchedSpriteName = "Touch_1";
	private string _UnTouchedSpriteName = "Touch_0";
	
	public Camera m_MainCamera;
	private Vector3 _EnemyScreenPos;
	private float _FingerWith;
	private float _FingerHeight;
    private float _TouchTime = 0.2f;
    private float _TapPeriod = 2f;
	private float _FingerTextureWithRatio = 0.1f;
	private float _FingerTextureHeightRatio = 0.1f;
	public UISprite m_FingerContainerSprite;
	public float m_FingerContainerSpriteAnchorPositionFactor = 0.25f;
	
	private ThrowArrowSteps _InternalState;		
	private enum ThrowArrowSteps : byte { 
		FirstShoot, 
		ChangingArrowTypeShowing,
		ChangingArrowTypeShowed,
		SecondShoot
	}
	
	public void FirstRender()
	{
		m_TWS = m_LblCompleteTS;
		
		m_LblStart.SetActive(true);
		m_LblInfo.SetActive(true);
		m_LblComplete.SetActive(true);
		m_LblInfoChangingArrowType.SetActive(true);
		
		m_LblStartTS.PlayReverse();
		m_LblInfoTS.PlayReverse();
		m_LblCompleteTS.PlayReverse();
		m_LblInfoChangingArrowTypeTS.PlayReverse();
	}
	
	public void EndFirstRender()
	{
		m_LblStart.SetActive(false);
		m_LblInfo.SetActive(false);
		m_LblComplete.SetActive(false);
		m_LblInfoChangingArrowType.SetActive(false);
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		Reset();
		
		// Only a zero count is raised, to one; any other value stays as it is.
		if(GlobalVariables.m_ExplosiveArrowCount == 0)
			GlobalVariables.m_ExplosiveArrowCount++;
		
		// The finger size is a tenth of each screen dimension, e.g. 1920 by 1080 gives 192 by 108
		// pixels.
		_FingerWith = Screen.width * _FingerTextureWithRatio;
		_FingerHeight = Screen.height * _FingerTextureHeightRatio;
		
		GlobalVariables.m_IsChangeWeaponForbidden = true;
		GlobalVariables.m_IsJumpForbidden = true;
		GlobalVariables.m_IsActivateSpellForbidden = true;
		GlobalVariables.m_IsDrawWeaponForbidden = true;
		GlobalVariables.m_IsThrowArrowForbidden = false;
		// Toggling stays forbidden until CheckComplete reaches ChangingArrowTypeShowed.
		GlobalVariables.m_IsToggleArrowForbidden = true;
		GlobalVariables.m_TutorialThrowArrow = false;
		GlobalVariables.m_TutorialToggleArrow = false;		
		DeactivateAllLabels();
		LabelPlayReverse(m_LblStart, m_LblStartTS);
		
		m_State = StepStates.Enter;
		StartCoroutine(Entering());
		
		_InternalState = ThrowArrowSteps.FirstShoot;			
	}
		
	public override void Execute()
	{		
		if(CheckComplete())return;
		
		if(m_State == StepStates.StartWaiting)
		{			
			// Both tap loops are started by name, so these string-based calls can stop them.
			StopCoroutine("StartScreenTouch");
			StopCoroutine("StartScreenTouchForChangingArrowType");
			GlobalVariables.m_TutorialThrowArrow = false;
			m_State = StepStates.Waiting;
			DeactivateAllLabels();
			StartCoroutine(Waiting());	
		}
		else if(m_State == StepStates.StartShowing)
		{							
			m_State = StepStates.Showing;
			
			// A tracked enemy is reused, so no second spawn happens while it is set.
			if(_EnemyTransform == null)
			{
				DeactivateAllLabels();
				LabelPlayReverse(m_LblInfo, m_LblInfoTS);		
				_EnemyTransform = GlobalVariables.m_SpawnManager.Spawn(0);	
				StartCoroutine("StartScreenTouch");
				StartCoroutine("StartScreenTouchForChangingArrowType");
			}
		}
		else if(m_State == StepStates.Showing)
		{						
			// Reached in the same call in which CheckComplete switched to this phase, since it
			// runs first. On the next call the phase becomes ChangingArrowTypeShowed, which
			// neither branch handles, so the toggle hint stays shown.
			if(_InternalState == ThrowArrowSteps.ChangingArrowTypeShowing)
			{
				DeactivateAllLabels();										
				m_FingerContainerGO.SetActive(false);
				m_FingerContainerChangingArrowTypeGO.SetActive(true);
				m_ToggleIndicatorArrowGO.SetActive(true);
				LabelPlayReverse(m_LblInfoChangingArrowType, m_LblInfoChangingArrowTypeTS);			
			}
			else if(_InternalState != ThrowArrowSteps.ChangingArrowTypeShowed)
			{
				m_FingerContainerChangingArrowTypeGO.SetActive(false);
				m_ToggleIndicatorArrowGO.SetActive(false);
				FollowTheEnemy();						
		
				// When the player moves away from the enemy, the enemy is dropped and the step
				// waits again, so the next StartShowing spawns a new one.
				if(CheckPlayerPassed())
				{
					_PrevDistanceBetweenPlayerAndEnemy = 0f;
					_EnemyTransform = null;
					m_State = StepStates.StartWaiting;
					m_FingerContainerGO.SetActive(false);
				}				
			}
		}
	}
	
	private bool CheckComplete()
	{
		if(m_State == StepStates.Completed) return true;
		if(_EnemyBase == null) return false;
		
		if(_InternalState == ThrowArrowSteps.FirstShoot)
		{
			// Needs a throw and the tracked enemy dead; the throw flag is cleared so the second
			// kill needs a new throw.
			if(GlobalVariables.m_TutorialThrowArrow && !_EnemyBase.m_IsEnemyAlive) 
			{
				_InternalState = ThrowArrowSteps.ChangingArrowTypeShowing;		
				GlobalVariables.m_TutorialThrowArrow = false;
			}
			
			return false;
		}
		else if(_InternalState == ThrowArrowSteps.ChangingArrowTypeShowing)
		{
			// This phase lasts one call: toggling is unlocked one call after Execute shows the
			// toggle hint.
			_InternalState = ThrowArrowSteps.ChangingArrowTypeShowed;
			GlobalVariables.m_IsToggleArrowForbidden = false;
			return false;
		}
		else if(_InternalState == ThrowArrowSteps.ChangingArrowTypeShowed)
		{
			if(GlobalVariables.m_TutorialToggleArrow) 
			{			
				_InternalState = ThrowArrowSteps.SecondShoot;					
				// Toggling is locked again after a single toggle.
				GlobalVariables.m_IsToggleArrowForbidden = true;
			}
			
			return false;
		}
		else if(_InternalState == ThrowArrowSteps.SecondShoot)
		{
    		if(GlobalVariables.m_TutorialThrowArrow && !_EnemyBase.m_IsEnemyAlive) 
    		{
    			m_State = StepStates.Completed;
    			DeactivateAllLabels();	
    			
    			LabelPlayForward(m_LblComplete, m_LblCompleteTS);
    			m_FingerContainerGO.SetActive(false);
    			StartCoroutine(Complete());
    			return true;
    		}
		}	
				
		return false;
	}
		
	private void FollowTheEnemy()
	{
		if(_EnemyTransform != null)
		{
			// Anchors the finger one unit above the enemy. With _FingerWith 100 and factor 0.25,
			// an enemy at screen x 500 gives left 475 and right 575; top is the screen y and
			// bottom is that y minus _FingerHeight.
			_ModifiedEnemyPosition = _EnemyTransform.position + Vector3.up;
            _EnemyScreenPos = m_MainCamera.WorldToScreenPoint(_ModifiedEnemyPosition);
			m_FingerContainerSprite.leftAnchor.absolute = (int)(_EnemyScreenPos.x - _FingerWith * m_FingerContainerSpriteAnchorPositionFactor);
			m_FingerContainerSprite.rightAnchor.absolute = (int)(_EnemyScreenPos.x - (_FingerWith * m_FingerContainerSpriteAnchorPositionFactor) + _FingerWith);
			m_FingerContainerSprite.topAnchor.absolute = (int)(_EnemyScreenPos.y);
			m_FingerContainerSprite.bottomAnchor.absolute = (int)(_EnemyScreenPos.y - _FingerHeight);			
			m_FingerContainerGO.SetActive(true);
		}
		else
			m_FingerContainerGO.SetActive(false);
	}
	
	private bool CheckPlayerPassed()
	{
		// The component is fetched anew on each call, and a missing component counts as passed.
		_EnemyBase = null;
		_EnemyBase = _EnemyTransform.GetComponent<EnemyBase>();
		
		if(_EnemyBase != null)
		{
			_CurrentDistanceBetweenPlayerAndEnemy = Vector3.Distance(GlobalVariables.m_PlayerTransform.position, _EnemyTransform.position);
									
			// Trace: distances 10, 8, 9 return false, false, true, since 9 is greater than the
			// stored 8.
			if(_PrevDistanceBetweenPlayerAndEnemy != 0)
			{				
				if(_PrevDistanceBetweenPlayerAndEnemy < _CurrentDistanceBetweenPlayerAndEnemy)
				{
					return true;					
				}
				else	
				{
					_PrevDistanceBetweenPlayerAndEnemy = _CurrentDistanceBetweenPlayerAndEnemy;
					return false;
				}				
			}
			else
			{
				_PrevDistanceBetweenPlayerAndEnemy = _CurrentDistanceBetweenPlayerAndEnemy;
				return false;
			}
		}
		
		return true;
	}
		
	private void DeactivateAllLabels()
	{
		m_LblStart.SetActive(false);
		m_LblInfo.SetActive(false);
		m_LblComplete.SetActive(false);
		m_LblInfoChangingArrowType.SetActive(false);
	}
	
	/// <summary>
	/// Loops until stopped by name: 2 s with the untouched sprite, then 0.2 s with the touched one.
	/// </summary>
	private IEnumerator StartScreenTouch()
	{
		while(true)
		{
            yield return new WaitForSeconds(_TapPeriod);
            m_FingerSprite.spriteName = _TouchedSpriteName;			
            yield return new WaitForSeconds(_TouchTime);
            m_FingerSprite.spriteName = _UnTouchedSpriteName;			
		}
	}
	
	private IEnumerator StartScreenTouchForChangingArrowType()
	{
		while(true)
		{
			yield return new WaitForSeconds(_TapPeriod);
			m_FingerChangingArrowTypeSprite.spriteName = _TouchedSpriteName;
			yield return new WaitForSeconds(_TouchTime);
			m_FingerChangingArrowTypeSprite.spriteName = _UnTouchedSpriteName;
		}
	}
	
	public override void Reset ()
	{
		base.Reset ();
		
		// Stops both tap loops before every hint object is hidden.
		StopCoroutine("StartScreenTouch");
		StopCoroutine("StartScreenTouchForChangingArrowType");
		m_State = StepStates.StartWaiting;
		m_FingerSprite.spriteName = _UnTouchedSpriteName;
		m_FingerContainerGO.SetActive(false);	
		m_FingerChangingArrowTypeSprite.spriteName = _UnTouchedSpriteName;
		m_FingerContainerChangingArrowTypeGO.SetActive(false);
		m_ToggleIndicatorArrowGO.SetActive(false);
		DeactivateAllLabels();
	}
}
