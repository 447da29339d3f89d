/*
 * Routes the state-machine calls for the damage-taken AI state to the DamageTakenBase component on
 * the same object. It switches state whenever that component returns something other than None.
 */
using UnityEngine;

public class DamageTakenState : StateBase
{
    #region Variables

    private DamageTakenBase m_DamageTakenBase;

    #endregion

    public DamageTakenState(Transform myTransform, StateManager stateManager)
    {
        MY_TRANSFORM = myTransform;
        m_StateManager = stateManager;
        // GetComponent runs only here, so the component has to exist on the transform before
        // StateManager.Start builds its states.
        m_DamageTakenBase = MY_TRANSFORM.GetComponent<DamageTakenBase>();
    }

    #region Overrides

    public override void OnEnter()
    {
        m_DamageTakenBase.m_IsActive = true;
        m_DamageTakenBase.Enter();
    }

    public override void Execute()
    {
        m_DamageTakenBase.Execute();
        CheckNextStateConditions();
    }

    public override void OnExit()
    {
        m_DamageTakenBase.m_IsActive = false;
        m_DamageTakenBase.Exit();
    }

    public override void CheckNextStateConditions()
    {
        // Overwritten on every check, so any value left after exit is replaced before it is read.
        m_NextState = m_DamageTakenBase.CheckNextStateConditions();

        if (m_NextState != GlobalVariables.AIStates.None)
        {
            m_StateManager.ChangeState(m_NextState);
        }
    }

    #endregion
}
