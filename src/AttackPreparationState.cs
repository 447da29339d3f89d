/*
 * Lets StateManager drive the AttackPreparationBase component on the same object. It marks the
 * component active on entry, forwards each frame's Execute, and asks the component which AI state
 * comes next.
 */
using UnityEngine;

public class AttackPreparationState : StateBase
{
    #region Variables

    private AttackPreparationBase m_APB;

    #endregion

    #region Constructor

    public AttackPreparationState(Transform myTransform, StateManager stateManager)
    {
        MY_TRANSFORM = myTransform;
        m_StateManager = stateManager;
        // Looked up once at construction, so the component must already be on this transform.
        m_APB = MY_TRANSFORM.GetComponent<AttackPreparationBase>();
    }

    #endregion

    #region Overrides

    public override void OnEnter()
    {
        m_APB.m_IsActive = true;
        m_APB.Enter();
    }

    public override void Execute()
    {
        m_APB.Execute();

        CheckNextStateConditions();
    }

    public override void OnExit()
    {
        // Cleared so that an old result is not left over when the state is entered again.
        m_NextState = GlobalVariables.AIStates.None;
        m_APB.m_IsActive = false;
        m_APB.OnExit();
    }

    /// <summary>
    /// Any result other than None makes the manager exit this state and enter the next one in the
    /// same frame.
    /// </summary>
    public override void CheckNextStateConditions()
    {
        m_NextState = m_APB.CheckNextStateConditions();

        if (m_NextState != GlobalVariables.AIStates.None)
        {
            m_StateManager.ChangeState(m_NextState);
        }
    }

    #endregion
}
