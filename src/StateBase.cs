/*
 * Base class for the enemy AI states. It holds the owner's transform, the StateManager and the
 * next-state result, and every virtual throws, so calling a method that a state does not override
 * fails at once.
 */
using UnityEngine;
using System;

public class StateBase
{
    #region Variables

    public Transform MY_TRANSFORM;
    public StateManager m_StateManager;
    public GlobalVariables.AIStates m_NextState;

    #endregion

    public virtual void OnEnter()
    {
        throw new NotImplementedException("Not Implemented In Base");
    }

    public virtual void Execute()
    {
        throw new NotImplementedException("Not Implemented In Base");
    }

    public virtual void OnExit()
    {
        throw new NotImplementedException("Not Implemented In Base");
    }

    /// <summary>
    /// DeadState and PlayerPassedState do not override this, so it must not be called on them.
    /// </summary>
    public virtual void CheckNextStateConditions()
    {
        throw new NotImplementedException("Not Implemented In Base");
    }
}
