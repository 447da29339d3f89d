/*
 * Picks one of four tutorial step sequences and drives it one step at a time from Update, while
 * the global game state is Tutorial. The choice depends on whether the weapon is a bow and whether
 * the reverse-axis setting is on. Each step goes through OnEnter, then Execute on every frame,
 * then OnExit once its m_End is set, and then the index advances. Start briefly activates every
 * step's UI and hides it again after 2 s. When the game leaves the Tutorial state, the UI is
 * hidden, and on return the current step is entered again. After the last step, an info label
 * shows for _TutorailEndTime seconds before the game state becomes Continue and the tutorial flag
 * is cleared.
 */
using System.Collections;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	private int _StepIndex;
	private TutorialStepBase[] _TutorialSteps;

	public TutorialStepBase[] m_TutorialStepsForMelee;
	public TutorialStepBase[] m_TutorialStepsForAlternateMelee;
	public TutorialStepBase[] m_TutorialStepsForRanged;
	public TutorialStepBase[] m_TutorialStepsForAlternateRanged;

	public GameObject m_TutorialUIGO;

	private bool _ReturningFromPause;
	private float _TutorailEndTime = 3;
	private bool _IsEnding;

	public GameObject m_LblInfo;
	public TweenScale m_TWS;

	public GameObject m_ChangeWeaponUI;
	public TutorialChangeWeapon m_ChangeWeaponStep;

	public GameObject m_JumpUI;
	public TutorialJumpStep m_JumpStep;

	public GameObject m_LeftAttackUI;
	public TutorialLeftAttackStep m_LeftAttackStep;

	public GameObject m_AlternateAttackLeftUI;
	public TutorialAlternateAttackLeft m_AlternateLeftAttack;

	public GameObject m_MoveUI;
	public TutorialMoveStep m_MoveStep;

	public GameObject m_RightAttackUI;
	public TutorialRightAttackStep m_RightAttackStep;

	public GameObject m_AlternateAttackRightUI;
	public TutorialAlternateAttackRight m_AlternateRightAttack;

	public GameObject m_ThrowArrowUI;
	public TutorialThrowArrowStep m_ThrowArrowStep;

	public GameObject m_UseSpellUI;
	public TutorialUseSpellStep m_UseSpellStep;


	/// <summary>
	/// If the saved tutorial flag is off, the state is set straight to Continue and this component
	/// disables itself. Otherwise _TutorialSteps is chosen here, and Update relies on that choice.
	/// </summary>
	public void CheckTutorial()
	{
		if (GlobalVariables.m_AllData.m_Tutorial == false)
		{
			GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Continue;
			enabled = false;
			return;
		}
		enabled = true;
		_ReturningFromPause = false;
		_StepIndex = 0;

		if (GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Bow)
			if (GlobalVariables.m_AllData.m_ReverseAxis)
				_TutorialSteps = m_TutorialStepsForAlternateRanged;
			else
				_TutorialSteps = m_TutorialStepsForRanged;
		else
			if (GlobalVariables.m_AllData.m_ReverseAxis)
				_TutorialSteps = m_TutorialStepsForAlternateMelee;
			else
				_TutorialSteps = m_TutorialStepsForMelee;


		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Tutorial;
		m_TutorialUIGO.SetActive(true);
	}
	/// <summary>
	/// All step UIs are activated and their tweens played in Start, then hidden two seconds later
	/// by EndFirstRender.
	/// </summary>
	void Start()
	{
		StartFirstRender();
		StartCoroutine(EndFirstRender());
	}
	private void StartFirstRender()
	{
		m_LblInfo.SetActive(true);
		m_TWS.ResetToBeginning();
		m_TWS.PlayReverse();

		m_ChangeWeaponUI.SetActive(true);
		m_ChangeWeaponStep.FirstRender();

		m_JumpUI.SetActive(true);
		m_JumpStep.FirstRender();

		m_LeftAttackUI.SetActive(true);
		m_LeftAttackStep.FirstRender();

		m_AlternateAttackLeftUI.SetActive(true);
		m_AlternateLeftAttack.FirstRender();

		m_MoveUI.SetActive(true);
		m_MoveStep.FirstRender();

		m_RightAttackUI.SetActive(true);
		m_RightAttackStep.FirstRender();

		m_AlternateAttackRightUI.SetActive(true);
		m_AlternateRightAttack.FirstRender();

		m_ThrowArrowUI.SetActive(true);
		m_ThrowArrowStep.FirstRender();

		m_UseSpellUI.SetActive(true);
		m_UseSpellStep.FirstRender();
	}
	private IEnumerator EndFirstRender()
	{
		yield return new WaitForSeconds(2f);

		m_LblInfo.SetActive(false);

		m_ChangeWeaponStep.EndFirstRender();
		m_ChangeWeaponUI.SetActive(false);

		m_JumpStep.EndFirstRender();
		m_JumpUI.SetActive(false);

		m_LeftAttackStep.EndFirstRender();
		m_LeftAttackUI.SetActive(false);

		m_AlternateLeftAttack.EndFirstRender();
		m_AlternateAttackLeftUI.SetActive(false);

		m_MoveStep.EndFirstRender();
		m_MoveUI.SetActive(false);

		m_RightAttackStep.EndFirstRender();
		m_RightAttackUI.SetActive(false);

		m_AlternateRightAttack.EndFirstRender();
		m_AlternateAttackRightUI.SetActive(false);

		m_ThrowArrowStep.EndFirstRender();
		m_ThrowArrowUI.SetActive(false);

		m_UseSpellStep.EndFirstRender();
		m_UseSpellUI.SetActive(false);
	}
	void Update()
	{
		if (_IsEnding)
			return;

		#region if game is Restart
		// A Restart state rewinds the m_Start and m_End of every step in the current sequence.
		// _StepIndex is left as it is.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Restart)
		{
			for (int index = 0; index < _TutorialSteps.Length; index++)
			{
				_TutorialSteps[index].Reset();
				_TutorialSteps[index].m_Start = false;
				_TutorialSteps[index].m_End = false;
			}
		}
		#endregion

		if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
		{
			// Any state other than Tutorial marks the next return as needing the current step to
			// be entered again. The UI stays visible only during Start and StartAnimation.
			_ReturningFromPause = true;

			if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Start && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.StartAnimation)
				m_TutorialUIGO.SetActive(false);

			return;
		}
		else
		{
			if (m_TutorialUIGO.activeSelf == false)
			{
				m_TutorialUIGO.SetActive(true);

				// The step is entered again only when the UI had been hidden. If the UI stayed
				// active through Start or StartAnimation, the step simply carries on.
				if (_ReturningFromPause)
				{
					_ReturningFromPause = false;
					_TutorialSteps[_StepIndex].OnEnter();
				}
			}
		}

		// m_Start is false before the step's first OnEnter and again after OnExit. Execute runs
		// only between those two points.
		if (_TutorialSteps[_StepIndex].m_Start == false)
			_TutorialSteps[_StepIndex].OnEnter();
		else if (_TutorialSteps[_StepIndex].m_End)
		{
			_TutorialSteps[_StepIndex].OnExit();

			/////Is Tutorial End
			if (_StepIndex + 1 < _TutorialSteps.Length)
				_StepIndex++;
			else
			{
				m_LblInfo.SetActive(true);
				m_TWS.ResetToBeginning();
				m_TWS.PlayReverse();
				StartCoroutine(StartTutorialEnding());
			}
		}
		else
			_TutorialSteps[_StepIndex].Execute();

	}

	private IEnumerator StartTutorialEnding()
	{
		// This is set before the first yield, so the next Update returns early and does not call
		// OnExit again on the finished last step.
		_IsEnding = true;

		yield return new WaitForSeconds(_TutorailEndTime);

		GlobalVariables.m_CurrentGameState = GlobalVariables.GameStates.Continue;
		m_LblInfo.SetActive(false);

		_IsEnding = false;
		GlobalVariables.m_AllData.m_Tutorial = false;
		enabled = false;
	}
}
