/*
 * Wraps the AttackBase component on the same object as an AI state. Entry marks it active and
 * calls Enter, each frame runs Execute and then asks it for a next state, and exit clears the flag
 * and calls Exit.
 */
using UnityEngine;

public class AttackState : StateBase
{
    #region Variables

    private AttackBase m_AttackBase;

    #endregion

    #region Constructor

    public AttackState(Transform myTransform, StateManager stateManager)
    {
        MY_TRANSFORM = myTransform;
        m_StateManager = stateManager;
        m_AttackBase = MY_TRANSFORM.GetComponent<AttackBase>();
    }

    #endregion

    #region Overrides

    public override void OnEnter()
    {
        m_AttackBase.m_IsActive = true;
        m_AttackBase.Enter();
    }

    public override void Execute()
    {
        m_AttackBase.Execute();

        // Runs after Execute so that the transition decision sees this frame's attack update.
        CheckNextStateConditions();
    }

    public override void OnExit()
    {
        m_NextState = GlobalVariables.AIStates.None;
        m_AttackBase.m_IsActive = false;
        m_AttackBase.Exit();
    }

    public override void CheckNextStateConditions()
    {
        // Any value except None triggers ChangeState, which calls OnExit here before entering the
        // returned state.
        m_NextState = m_AttackBase.CheckNextStateConditions();

        if (m_NextState != GlobalVariables.AIStates.None)
        {
            m_StateManager.ChangeState(m_NextState);
        }
    }

    #endregion
}
