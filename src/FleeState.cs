/*
 * Drives fleeing through the FleeBase component and also adjusts the shared MoveBase. It flips
 * MoveBase's moving direction on entry and clears MoveBase's road-limit flag on exit. FleeBase
 * decides the next state.
 */
using UnityEngine;

public class FleeState : StateBase
{
    #region Variables

    private MoveBase m_MoveBase;
    private FleeBase m_FleeBase;

    #endregion

    #region Constructor

    public FleeState(Transform myTransform, StateManager stateManager)
    {
        MY_TRANSFORM = myTransform;
        m_StateManager = stateManager;
        m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
        m_FleeBase = MY_TRANSFORM.GetComponent<FleeBase>();
    }

    #endregion

    #region Overrides

    public override void OnEnter()
    {
        // Passes true where MoveState.OnEnter passes false, so the direction set here lasts until
        // Move is entered again.
        m_MoveBase.ChangeMovingDirection(true);
        m_FleeBase.m_IsActive = true;
        m_FleeBase.Enter();
    }

    public override void Execute()
    {
        m_FleeBase.Execute();
        CheckNextStateConditions();
    }

    public override void OnExit()
    {
        m_FleeBase.m_IsActive = false;
        m_FleeBase.OnExit();
        // Cleared on leaving, as PlayerPassedBase also does before pooling.
        m_MoveBase.m_IsRoadLimitSetted = false;
    }

    public override void CheckNextStateConditions()
    {
        m_NextState = m_FleeBase.CheckNextStateConditions();

        if (m_NextState != GlobalVariables.AIStates.None)
        {
            m_StateManager.ChangeState(m_NextState);
        }
    }

    #endregion
}
