/*
 * Default AI state. On entry it sets MoveBase's direction flag to false and its speed set to
 * Default before Enter, undoing the direction FleeState sets. Each frame it runs MoveBase and
 * switches to whatever state MoveBase returns.
 */
using UnityEngine;

public class MoveState : StateBase
{
    #region Variables

    MoveBase m_MoveBase;

    #endregion

    #region Constructor

    public MoveState(Transform myTransform, StateManager stateManager)
    {
        MY_TRANSFORM = myTransform;
        m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
        m_StateManager = stateManager;
    }

    #endregion

    #region Overrides

    public override void OnEnter()
    {
        m_MoveBase.m_IsActive = true;
        // Set before Enter so that MoveBase starts with the non-flee direction and the default
        // speed, even after a flee.
        m_MoveBase.ChangeMovingDirection(false);
        m_MoveBase.ChangeSpeedSet(SpeedSet.Default);
        m_MoveBase.Enter();
    }

    public override void Execute()
    {
        m_MoveBase.Execute();
        CheckNextStateConditions();
    }

    public override void OnExit()
    {
        m_MoveBase.m_IsActive = false;
        m_NextState = GlobalVariables.AIStates.None;
        m_MoveBase.Exit();
    }

    public override void CheckNextStateConditions()
    {
        // StateManager.Update enters Move first when no state is set, so transitions out of the
        // default state start here.
        m_NextState = m_MoveBase.CheckNextStateConditions();

        if (m_NextState != GlobalVariables.AIStates.None)
        {
            m_StateManager.ChangeState(m_NextState);
        }
    }

    #endregion
}
