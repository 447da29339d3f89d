using UnityEngine;

/// <summary>
/// The player's finger and tilt during play. Tilt steers; one finger gives: a horizontal swipe
/// draws the melee weapon while held (its slope picks a low to high attack) and strikes on release,
/// a swipe up jumps, a swipe down casts the spell, a tap shoots an arrow in bow mode and a double
/// tap changes weapon. With the reversed axis setting a swipe to the right attacks on the left.
/// </summary>
public class PlayerInputs : MonoBehaviour
{
	// A touch counts as a swipe once it has moved this share of the screen height.
	public float m_SwipeThreshold = 0.05f;
	public float m_TiltDeadZone = 0.05f;
	// Steering needed for the tutorial to count a move to one side.
	public float m_TutorialSteerThreshold = 0.3f;

	private Runner _Runner;
	private PlayerController _PlayerController;
	private int _FingerId = -1;
	private Vector2 _StartPosition;
	private Vector2 _DrawVector;

	private enum Gestures : byte { None, Melee, Done }
	private Gestures _Gesture;

	void Start()
	{
		_Runner = GetComponent<Runner>();
		_PlayerController = GetComponent<PlayerController>();
	}

	void Update()
	{
		if (GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Continue && GlobalVariables.m_CurrentGameState != GlobalVariables.GameStates.Tutorial)
		{
			_PlayerController.m_Steer = 0f;
			_FingerId = -1;
			return;
		}

		Steer();

		if (CustomInput.Input.touchCount == 0)
		{
			_FingerId = -1;
		}

		for (int i = 0; i < CustomInput.Input.touchCount; i++)
		{
			CustomInput.Touch touch = CustomInput.Input.GetTouch(i);

			if (touch.phase == TouchPhase.Began && _FingerId == -1)
			{
				_FingerId = touch.fingerId;
				_StartPosition = touch.position;
				_Gesture = Gestures.None;
			}
			if (touch.fingerId != _FingerId)
			{
				continue;
			}

			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
			{
				Hold(touch.position - _StartPosition);
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				Release(touch);
				_FingerId = -1;
			}
			else if (touch.phase == TouchPhase.Canceled)
			{
				_FingerId = -1;
			}
		}
	}

	private void Steer()
	{
		float tilt = CustomInput.Input.acceleration.x;
		if (Mathf.Abs(tilt) < m_TiltDeadZone)
		{
			tilt = 0f;
		}
		_PlayerController.m_Steer = Mathf.Clamp(tilt * GlobalVariables.m_AllData.m_SensitivityValue, -1f, 1f);

		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
		{
			if (_PlayerController.m_Steer <= -m_TutorialSteerThreshold)
			{
				GlobalVariables.m_TutorialMoveLeft = true;
			}
			else if (_PlayerController.m_Steer >= m_TutorialSteerThreshold)
			{
				GlobalVariables.m_TutorialMoveRight = true;
			}
		}
	}

	private void Hold(Vector2 swipe)
	{
		if (_Gesture == Gestures.Done || (_Gesture == Gestures.None && swipe.sqrMagnitude < (m_SwipeThreshold * Screen.height) * (m_SwipeThreshold * Screen.height)))
		{
			return;
		}

		if (_Gesture == Gestures.None)
		{
			// The first clear direction decides the gesture.
			if (Mathf.Abs(swipe.y) > Mathf.Abs(swipe.x))
			{
				_Gesture = Gestures.Done;
				if (swipe.y > 0f)
				{
					Jump();
				}
				else
				{
					_Runner.ActivateSpell();
				}
				return;
			}
			_Gesture = GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Bow ? Gestures.Done : Gestures.Melee;
		}

		if (_Gesture == Gestures.Melee)
		{
			_DrawVector = GlobalVariables.m_AllData.m_ReverseAxis ? new Vector2(-swipe.x, swipe.y) : swipe;
			if (IsRunnerFreeToDraw())
			{
				_Runner.DrawWeapon(_DrawVector);
			}
		}
	}

	private void Release(CustomInput.Touch touch)
	{
		if (_Gesture == Gestures.Melee)
		{
			// A swipe made while the rider is still busy is replayed by the Runner once idle.
			if (_Runner.m_RunnerState == RunnerStates.DrawLeft || _Runner.m_RunnerState == RunnerStates.DrawRight)
			{
				_Runner.MeleeAttack();
			}
			else
			{
				_Runner.m_TempTouchVector = _DrawVector;
				_Runner.m_SecondMeleeAttack = true;
			}
		}
		else if (_Gesture == Gestures.None)
		{
			if (touch.tapCount >= 2)
			{
				if (_Runner.m_RunnerState == RunnerStates.Idle)
				{
					_Runner.ChangeWeapon();
				}
				else
				{
					_Runner.m_WillWeaponChange = true;
				}
			}
			else if (GlobalVariables.m_CurrentWeaponData.m_WeaponType == GlobalVariables.WeaponTypes.Bow)
			{
				// An idle rider with the bow ready shoots at once; otherwise the Runner queues the tap
				// as its second arrow.
				bool isBowReady = _Runner.m_RunnerState == RunnerStates.Idle && _Runner.m_CanShootNewArrow;
				_Runner.RangeAttackRaycast(touch.position);
				if (isBowReady)
				{
					_Runner.RangedAttack();
				}
			}
		}
	}

	private bool IsRunnerFreeToDraw()
	{
		return _Runner.m_RunnerState == RunnerStates.Idle || _Runner.m_RunnerState == RunnerStates.DrawLeft || _Runner.m_RunnerState == RunnerStates.DrawRight;
	}

	private void Jump()
	{
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial && GlobalVariables.m_IsJumpForbidden)
		{
			return;
		}
		if (_PlayerController.m_IsPlayerGrounded)
		{
			_PlayerController.Jump();
			if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial)
			{
				GlobalVariables.m_TutorialJump = true;
			}
		}
	}
}
