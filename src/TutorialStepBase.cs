/*
 * Gives the base lifecycle that TutorialManager drives for each tutorial step. It holds the
 * m_Start and m_End flags, the shared m_State machine, and timed coroutines that move the state
 * forward after m_WaitingTime or m_ShowingTime. Waiting and Showing never overwrite Completed.
 * Complete sets m_End, which the manager treats as the signal to call OnExit.
 */
using UnityEngine;
using System.Collections;

public class TutorialStepBase : MonoBehaviour
{
	private float m_DefaultWaitingTime = 1.5f;
	public float m_WaitingTime = 1.5f;
	public float m_ShowingTime = 4f;
	public bool m_Start;
	public bool m_End;

	public GameObject m_UIGO;
	public enum StepStates : byte
	{
		Enter,
		StartWaiting,
		Waiting,
		StartShowing,
		Showing,
		Completed
	}
	private bool _CompletePlayed;

	public StepStates m_State;

	public TweenScale m_TWS;


	public virtual void OnEnter()
	{
		m_WaitingTime = m_DefaultWaitingTime;
		m_UIGO.SetActive(true);
		m_Start = true;
	}
	/// <summary>
	/// Subclasses must override this method, because the manager calls it on every frame while the
	/// step is active.
	/// </summary>
	public virtual void Execute()
	{
		throw new UnityException("Not Implemented at BaseClass");
	}

	public void LabelPlayReverse(GameObject go, TweenScale ts)
	{
		go.SetActive(true);
		ts.ResetToBeginning();
		ts.PlayReverse();
	}
	public void LabelPlayForward(GameObject go, TweenScale ts)
	{
		go.SetActive(true);
		ts.ResetToBeginning();
		ts.PlayForward();
	}
	public virtual void Reset()
	{
		// Allows TWSEnd to replay the completion tween once more after the step is reset.
		_CompletePlayed = false;
	}
	public virtual void OnExit()
	{
		m_Start = false;
		m_End = false;

		m_UIGO.SetActive(false);
	}

	public void TWSEnd()
	{
		// Plays the tween in reverse at most once per Reset, and only after the step has reached
		// Completed.
		if (m_Start && m_State == StepStates.Completed && !_CompletePlayed)
		{
			_CompletePlayed = true;
			m_TWS.PlayReverse();
		}
	}

	public IEnumerator Entering()
	{
		yield return new WaitForSeconds(m_WaitingTime);
		m_State = StepStates.StartWaiting;
	}
	public IEnumerator Waiting()
	{
		yield return new WaitForSeconds(m_WaitingTime);
		if (m_State != StepStates.Completed)
			m_State = StepStates.StartShowing;
	}
	public IEnumerator Showing()
	{
		yield return new WaitForSeconds(m_ShowingTime);
		if (m_State != StepStates.Completed)
			m_State = StepStates.StartWaiting;
	}
	public IEnumerator Complete()
	{
		yield return new WaitForSeconds(m_WaitingTime);
		m_End = true;
	}
}
