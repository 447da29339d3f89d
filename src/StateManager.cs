/*
 * Per-enemy finite state machine. Start builds one instance of each AI state, and Update runs the
 * current state's Execute in the allowed game states. ChangeState exits the current state and
 * enters the one indexed by the requested AIStates value. States call ChangeState from their own
 * Execute, so a switch happens partway through a frame's update.
 */
using UnityEngine;

public class StateManager : MonoBehaviour
{
    #region Variables

    public StateBase CurrentState
    {
        get { return m_CurrentState; }
        // Calls OnExit on the old state but, unlike ChangeState, does not call OnEnter on the new
        // one.
        set
        {
            if (m_CurrentState != null)
            {
                m_CurrentState.OnExit();
            }
            m_CurrentState = value;
        }
    }

    private Transform MY_TRANSFORM;
    private StateBase m_CurrentState;
    private StateBase[] m_States;

    public string stateName;

    #endregion

    private void Start()
    {
        MY_TRANSFORM = transform;

        // The array order must match the numeric values of GlobalVariables.AIStates, because
        // ChangeState indexes it with the cast enum value.
        m_States = new StateBase[8];
        m_States[0] = new MoveState(MY_TRANSFORM, this);
        m_States[1] = new AttackPreparationState(MY_TRANSFORM, this);
        m_States[2] = new AttackState(MY_TRANSFORM, this);
        m_States[3] = new FleeState(MY_TRANSFORM, this);
        m_States[4] = new PlayerPassedState(MY_TRANSFORM);
        m_States[5] = new DeadState(MY_TRANSFORM);
        m_States[6] = new DamageTakenState(MY_TRANSFORM, this);
        m_States[7] = new FreezeState(MY_TRANSFORM, this);
    }

    void Update()
    {
        // Of the two values in the inner check, only StartAnimation can match, since Playing is
        // not in this list. States therefore run during Continue, Tutorial, PlayerDeath and
        // MissionResult, and are skipped during the start animation.
        if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Continue || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Tutorial || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.PlayerDeath || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.MissionResult)
        {
            //Enemies and Level Generator could be spwned after first frame so this condition should be wrote.
            if (GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.Playing || GlobalVariables.m_CurrentGameState == GlobalVariables.GameStates.StartAnimation)
                return;

            if (m_CurrentState != null)
            {
                m_CurrentState.Execute();
            }
            else
            {
                // The first allowed frame enters Move instead of executing, so Execute starts on
                // the next frame.
                ChangeState(GlobalVariables.AIStates.Move);
            }
            if (m_CurrentState != null)
            {
                stateName = m_CurrentState.GetType().ToString();
            }
        }
    }

    public void ChangeState(GlobalVariables.AIStates newState)
    {
        if (m_CurrentState != null)
        {
            m_CurrentState.OnExit();
        }

        // With None, the current state is exited, nothing new is entered, and m_CurrentState keeps
        // its old value.
        if (newState != GlobalVariables.AIStates.None)
        {
            m_CurrentState = m_States[(byte)newState];
            m_CurrentState.OnEnter();
        }
    }
}
