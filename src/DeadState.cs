/*
 * Terminal AI state that forwards entry, the per-frame Execute and exit to the DeathBase
 * component.
 */
using UnityEngine;

public class DeadState : StateBase
{
    #region Variables

    private DeathBase m_DeathBase;

    #endregion

    #region Constructor

    /// <summary>
    /// Takes no StateManager and does not override CheckNextStateConditions, so this state never
    /// asks for a change itself.
    /// </summary>
    public DeadState(Transform myTransform)
    {
        MY_TRANSFORM = myTransform;
        m_DeathBase = MY_TRANSFORM.GetComponent<DeathBase>();
    }

    #endregion

    #region Overrides

    public override void OnEnter()
    {
        m_DeathBase.m_IsActive = true;
        m_DeathBase.Enter();
    }

    public override void Execute()
    {
        m_DeathBase.Execute();
    }

    public override void OnExit()
    {
        m_DeathBase.m_IsActive = false;
        m_DeathBase.Exit();
    }

    #endregion
}
