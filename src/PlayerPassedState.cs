/*
 * State-machine wrapper for PlayerPassedBase. It has no StateManager and its Execute never checks
 * for a next state, so leaving it depends on a ChangeState call from elsewhere.
 */
using UnityEngine;

public class PlayerPassedState : StateBase
{
    #region Variables

    private PlayerPassedBase m_PlayerPassedBase;

    #endregion

    #region Overrides

    public PlayerPassedState(Transform myTransform)
    {
        MY_TRANSFORM = myTransform;
        m_PlayerPassedBase = MY_TRANSFORM.GetComponent<PlayerPassedBase>();
    }

    public override void OnEnter()
    {
        m_PlayerPassedBase.m_IsActive = true;
        m_PlayerPassedBase.Enter();
    }

    public override void Execute()
    {
        m_PlayerPassedBase.Execute();
    }

    public override void OnExit()
    {
        m_PlayerPassedBase.m_IsActive = false;
        m_PlayerPassedBase.Exit();
    }

    #endregion
}
