/*
 * Forwards the freeze AI state to the FreezeBase component on the same object and passes its
 * next-state answer to StateManager, which does the switch.
 */
using UnityEngine;

public class FreezeState : StateBase
{
    #region Variables

    private FreezeBase m_FreezeBase;

    #endregion

    #region Overrides

    public FreezeState(Transform myTransform, StateManager stateManager)
    {
        MY_TRANSFORM = myTransform;
        m_StateManager = stateManager;
        m_FreezeBase = MY_TRANSFORM.GetComponent<FreezeBase>();
    }

    #endregion


    public override void OnEnter()
    {
        m_FreezeBase.m_IsActive = true;
        m_FreezeBase.Enter();
    }

    public override void Execute()
    {
        m_FreezeBase.Execute();
        // Runs after Execute, so a change asked for here ends the freeze in the same frame.
        CheckNextStateConditions();
    }

    public override void OnExit()
    {
        m_FreezeBase.m_IsActive = false;
        m_FreezeBase.Exit();
    }

    public override void CheckNextStateConditions()
    {
        m_NextState = m_FreezeBase.CheckNextStateConditions();

        if (m_NextState != GlobalVariables.AIStates.None)
        {
            m_StateManager.ChangeState(m_NextState);
        }
    }
}
