/*
 * Runs the camera's intro sequence while the global state is StartAnimation, and afterwards keeps
 * the camera on the player during play. Update walks through the nested state enum in order: a
 * timed wait, a screen fade-in checked through the fade sprite's alpha, opening the start gate,
 * waiting for the player to reach a waypoint, and finally easing the camera onto the player while
 * the fog and far clip plane shrink back from widened values. Timed steps are done by coroutines,
 * so Update uses flags to start each coroutine only once. Start captures the start pose and the
 * scene's fog and clip values, which Reset restores before a replay.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class CameraOrientation : MonoBehaviour
{
	#region Variables
	// -*- Private Variables -*- //
	private Transform MY_TRANSFORM;
	/// <summary>
	/// Used as a multiplier on deltaTime in the rotation lerp, so at 1 each frame closes roughly a
	/// deltaTime fraction of the remaining angle.
	/// </summary>
	private float m_RotationSpeed = 1;
	/// <summary>
	/// Advances at _PositionSpeed (a quarter of real time), so the 0.5 and 0.75 thresholds below
	/// are reached after about 2 and 3 seconds.
	/// </summary>
	private float _ElapsedTime = 0;
	private float _PositionSpeed = 0.25F;
	private float _WaitTime = 2;
	/// <summary>
	/// Overwritten with the gate clip's length before it is used.
	/// </summary>
	private float _GateAnimationWaitTime = 2;
	private Vector3 _CameraStartPosition;
	private Quaternion _CameraStartRotation;
	private bool _IsFadeInStarted = false;
	private bool _IsWaitingGateAnimationStateStarted = false;
	private bool _IsGateOpened = false;
	private string _CastleGateAnimationName = "CastleDoor_Open";
	/// <summary>
	/// Sorting number that the player's next waypoint must have before the camera move starts.
	/// </summary>
	private int _AnimationStartWPSortingNumber = 8;
	private float _FogElapsedTime = 0;
	/// <summary>
	/// During the intro the far plane is 400 and the fog distances are multiplied by 4, widening
	/// the view; both are brought back at the end of the camera animation.
	/// </summary>
	private float _CameraFarMax = 400F;
	private float _CameraFarDefault;
	private float _FogMultiplier = 4;
	private float _FogStart;
	private float _FogEnd;

	// -*- Public Variables -*- //
	public Transform m_Player;
	public MenuUI m_MenuUI;
	public ScreenFade m_ScreenFade;
	public StartAnimaitonStates m_StartAnimationState = StartAnimaitonStates.None;
	public Animation m_GateAnimation;
	public TutorialManager m_TutorialManager;
	public UILabel m_LblInfo;
	public Camera m_MainCamera;
	#endregion

	#region Start Function
	void Start()
	{
		MY_TRANSFORM = transform;
		_CameraStartPosition = MY_TRANSFORM.position;
		_CameraStartRotation = MY_TRANSFORM.rotation;
		m_StartAnimationState = StartAnimaitonStates.None;
		// Read before scaling, so these hold the scene's own fog distances that Reset and the
		// camera animation scale from and restore.
		_FogStart = RenderSettings.fogStartDistance;
		_FogEnd = RenderSettings.fogEndDistance;
		RenderSettings.fogStartDistance = _FogStart * _FogMultiplier;
		RenderSettings.fogEndDistance = _FogEnd * _FogMultiplier;
		_CameraFarDefault = m_MainCamera.farClipPlane;
		m_MainCamera.farClipPlane = _CameraFarMax;
	}
	#endregion

	#region Reset Function
	/// <summary>
	/// Relies on Start having captured the pose, fog and clip values; it puts everything back to
	/// those post-Start values so the intro can run again from None.
	/// </summary>
	public void Reset()
	{
		// Reseting the game start animation things.
		RenderSettings.fogStartDistance = _FogStart * _FogMultiplier;
		RenderSettings.fogEndDistance = _FogEnd * _FogMultiplier;
		_FogElapsedTime = 0;
		_ElapsedTime = 0;
		m_MainCamera.farClipPlane = _CameraFarMax;
		MY_TRANSFORM.position = _CameraStartPosition;
		MY_TRANSFORM.rotation = _CameraStartRotation;
		_IsFadeInStarted = false;
		_IsGateOpened = false;
		_IsWaitingGateAnimationStateStarted = false;
		m_StartAnimationState = StartAnimaitonStates.None;
	}
	#endregion

	#region Update Function
	void Update()
	{
		// Game start animation.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation)
		{
			#region Starter State
			// Wait for object initialization.
			if(m_StartAnimationState == StartAnimaitonStates.None)
			{
				// After first game start, the first animation should be started without waiting
				// for the object initialization. So calling the start animation is done by
				// checking game initialization.
				if(!GlobalVariables.m_IsPoolObjectsInitialized)
				{
					m_StartAnimationState = StartAnimaitonStates.WaitingForObjectInitialization;
					// Moving off None makes this block run only once; after _WaitTime (2 s) the
					// coroutine switches to WaitingForFadeIn. The only difference from the other
					// branch is that this one marks the pool objects as initialized.
					StartCoroutine(ChangeStateAfterWait(_WaitTime, StartAnimaitonStates.WaitingForFadeIn));
					GlobalVariables.m_IsPoolObjectsInitialized = true;
				}
				else
				{
					m_StartAnimationState = StartAnimaitonStates.WaitingForObjectInitialization;
					StartCoroutine(ChangeStateAfterWait(_WaitTime, StartAnimaitonStates.WaitingForFadeIn));
				}
			}
			// Wait for fade in.
			else if (m_StartAnimationState == StartAnimaitonStates.WaitingForFadeIn)
			{
				if (!_IsFadeInStarted)
				{
					// Start fade in.
					m_ScreenFade.StartFading(false);
					_IsFadeInStarted = true;
				}
				// If the fade in is finished, then start the wait for gate opening animation state.
				else if (m_ScreenFade.m_Sprite.color.a <= 0 && !_IsWaitingGateAnimationStateStarted)
				{
					// The fade counts as finished when the sprite's alpha reaches 0. This flag
					// keeps later frames in the same state from starting a second coroutine.
					_IsWaitingGateAnimationStateStarted = true;
					StartCoroutine(ChangeStateAfterWait(_WaitTime, StartAnimaitonStates.WaitingForTheGateAniamtion));
				}
			}
			// After the gates are opened, give style variable for movement and wait for gate closing.
			// WaitForTheGateAnimation
			else if (m_StartAnimationState == StartAnimaitonStates.WaitingForTheGateAniamtion)
			{
				if(!_IsGateOpened)
				{
					// Set first so the gate opens only once, even though this state lasts until
					// the coroutine ends.
					_IsGateOpened = true;
					// For level scene that is loaded with tutorial scene.
					if(m_GateAnimation == null)
					{
						// Find the start tile and access to its gate object.
						Tile[] _Tiles = FindObjectsOfType<Tile>();
						// The first StartTile's child Animation is stored in the field, so this
						// search runs only while no gate is assigned.
						foreach(Tile _Tile in _Tiles)
						{
							if(_Tile.m_TileType == TileTypes.StartTile)
							{
								m_GateAnimation = _Tile.transform.GetComponentInChildren<Animation>();
								break;
							}
						}
					}
					// Speed and gate state and play animation forward.
					m_GateAnimation[_CastleGateAnimationName].speed = 1;
					// A speed of 1 plays the named state forward; CloseGate later plays the same
					// state in reverse.
					m_GateAnimation.Play();
					// The state change waits for this clip length, so PlayerMoving begins as the
					// opening ends.
					_GateAnimationWaitTime = m_GateAnimation.clip.length;
					// Close the gate.
					StartCoroutine("CloseGate");
					StartCoroutine(ChangeStateAfterWait(_GateAnimationWaitTime, StartAnimaitonStates.PlayerMoving));
				}
			}
			// Player the player is started.
			else if (m_StartAnimationState == StartAnimaitonStates.PlayerMoving)
			{
				// Checked every frame until the first upcoming waypoint has sorting number 8; this
				// needs the waypoint list to be non-empty.
				if(GlobalVariables.m_PlayerController.m_NextWayPoints[0].m_SortingNumber == _AnimationStartWPSortingNumber)
				{
					m_StartAnimationState = StartAnimaitonStates.PlayingCameraAnimation;
				}
			}
			#endregion

			#region Lerp Camera to Player's Position
			else if (m_StartAnimationState == StartAnimaitonStates.PlayingCameraAnimation)
			{
				// Rotate the camera by lerping to the player.
				_ElapsedTime += Time.deltaTime * _PositionSpeed;
				// The fog timer runs in real time. After 1.2 s the factor (t−1.2)·2 reaches 1 at
				// 1.7 s. For example, at 1.45 s the far plane is halfway between 400 and the
				// default. Mathf.Lerp clamps the factor, so later frames keep the defaults.
				_FogElapsedTime += Time.deltaTime;
				if(_FogElapsedTime >= 1.2F)
				{
					m_MainCamera.farClipPlane = Mathf.Lerp(_CameraFarMax, _CameraFarDefault, (_FogElapsedTime-1.2F)*2);
					RenderSettings.fogStartDistance = Mathf.Lerp(_FogStart * _FogMultiplier, _FogStart, (_FogElapsedTime-1.2F)*2);
					RenderSettings.fogEndDistance = Mathf.Lerp(_FogEnd * _FogMultiplier, _FogEnd, (_FogElapsedTime-1.2F)*2);
				}
				// Lerping from the current position with a growing factor gives an ease-in. At a
				// factor of 0.5 the camera covers half of the remaining gap each frame.
				transform.position = Vector3.Lerp(transform.position, m_Player.position, _ElapsedTime);
				transform.rotation = Quaternion.Lerp(transform.rotation, m_Player.rotation, Time.deltaTime *  m_RotationSpeed);

				if(_ElapsedTime >= 0.5F)
				{
					// At 2 s the defaults are set exactly, so no scaled fog or clip value is left
					// behind.
					m_MainCamera.farClipPlane = _CameraFarDefault;
					RenderSettings.fogStartDistance = _FogStart;
					RenderSettings.fogEndDistance = _FogEnd;
				}

				// At 3 s the timer goes back to 0 and the tutorial check is called. The animation
				// state is not changed here; this block keeps running only while the global state
				// stays StartAnimation.
				if (_ElapsedTime >= 0.75F)
				{
					// Reset stuffs to avoid further usage.
					_ElapsedTime = 0;
					m_TutorialManager.CheckTutorial();
				}
			}
			#endregion
		}
	}
	#endregion

	#region LateUpdate Function
	// Player following related.
	void LateUpdate()
	{
		// In these four states the position is snapped to the player and the rotation is eased.
		// Doing this in LateUpdate means it follows the player's movement for the current frame.
		if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue ||
			GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial ||
			GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.PlayerDeath ||
			GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MissionResult)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, m_Player.rotation, Time.deltaTime *  m_RotationSpeed);
			transform.position = m_Player.position;
		}
	}
	#endregion

	#region State Setter Coroutine
	/// <summary>
	/// Writes the state after the delay without checking what the state is by then.
	/// </summary>
	IEnumerator ChangeStateAfterWait(float seconds, StartAnimaitonStates nextState)
	{
		yield return new WaitForSeconds(seconds);
		m_StartAnimationState = nextState;
	}
	#endregion

	#region Gate Closing Coroutine
	IEnumerator CloseGate()
	{
		// A fixed 5.8 s after the gate opens, the menu is reset and the gate closes.
		yield return new WaitForSeconds(5.8F);
		m_MenuUI.Reset();
		m_GateAnimation[_CastleGateAnimationName].speed = -1;
		// Starting at the end with speed −1 plays the opening backwards, back to the closed pose.
		m_GateAnimation[_CastleGateAnimationName].normalizedTime = 1;
		m_GateAnimation.Play();
	}
	#endregion

	#region Enum for Start Animation States
	/// <summary>
	/// Listed in the order Update moves through them.
	/// </summary>
	public enum StartAnimaitonStates
	{
		None,
		WaitingForObjectInitialization,
		WaitingForFadeIn,
		WaitingForTheGateAniamtion,
		PlayerMoving,
		PlayingCameraAnimation
	};
	#endregion
}
