/*
 * Runs an enemy's flee state. Enter flags MoveBase as fleeing, applies the flee speeds and
 * animation, and starts movement with FirstStep. Each frame, Execute reapplies those speeds and
 * delegates to MoveBase.Execute, and the state asks to move on only once the player has passed.
 */
using UnityEngine;

public class FleeBase : MonoBehaviour 
{
    public bool m_IsActive;
    
    public Transform MY_TRANSFORM;
    public EnemyBase m_EnemyBase;
    public MoveBase m_MoveBase;
    
    public float m_FleeMoveSpeed;
    public float m_FleeRotateSpeed;
    public string m_FleeAnimation;
    
    public virtual void Start() 
    {
        MY_TRANSFORM = transform;
        m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
        m_MoveBase = m_EnemyBase.GetComponent<MoveBase>();
    }
    
    public virtual void Enter()
    {
        m_MoveBase.m_IsFleeActivated = true;
        
        m_EnemyBase.m_MoveSpeed = m_FleeMoveSpeed;
        m_EnemyBase.m_RotateSpeed = m_FleeRotateSpeed;
        
        m_EnemyBase.m_Animation.CrossFade(m_FleeAnimation);
        
        m_MoveBase.FirstStep();
    }
    
    public virtual void Execute()
    {
        // The speeds are reapplied every frame so that any speed changed elsewhere is overwritten
        // before MoveBase moves the enemy.
        m_EnemyBase.m_MoveSpeed = m_FleeMoveSpeed;
        m_EnemyBase.m_RotateSpeed = m_FleeRotateSpeed;
        
        m_MoveBase.Execute();
    }
    
    public virtual GlobalVariables.AIStates CheckNextStateConditions()
    {
        if(m_EnemyBase.CheckPlayerPassed())
            return GlobalVariables.AIStates.PlayerPassed;
               
        return GlobalVariables.AIStates.None;
    }

    public virtual void OnExit(){}

}
