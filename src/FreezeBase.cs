/*
 * Runs an enemy's freeze state. Enter stops its dust, stone and sound effects and its animations,
 * starts the four freeze particle systems, and marks the enemy frozen, which the foot-unit death
 * state checks to skip its death effects. Execute waits until the player has passed the enemy and
 * then counts time. CheckNextStateConditions reports PlayerPassed once two seconds have
 * accumulated. Exit clears the timer, the flags and the horse warrior's damage, and stops and
 * clears the particles.
 */
using UnityEngine;

public class FreezeBase : MonoBehaviour 
{
    public bool m_IsActive;

    private Transform MY_TRANSFORM;
    private EnemyBase m_EnemyBase;
    private MoveBase m_MoveBase;
    
    public ParticleSystem m_MainPS;
    public ParticleSystem m_GroundSmokePS;
    public ParticleSystem m_TopSmokePS;
    public ParticleSystem m_SubPS;
    
    private bool m_IsPlayerPassed;
    private float m_ElapsedTime;
    private float m_LifeTime = 2.0f;

    public ParticleSystem m_DustPS;
    public ParticleSystem m_SmallStonePS;

    public SoundFx m_EnemyFreezeSound;
    public SoundFx m_ChargeSound;
    public SoundFx m_AttackSound;

    public virtual void Start() 
    {
        MY_TRANSFORM = transform;
        m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
        m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
    }
    
    public virtual void Enter()
    {
        if(m_DustPS != null)
            m_DustPS.Stop();
        if(m_SmallStonePS != null)
            m_SmallStonePS.Stop();
        if(m_ChargeSound != null)
            m_ChargeSound.Stop();
        if(m_AttackSound != null)
            m_AttackSound.Stop();
        if(m_EnemyBase.m_MountedManAnimation != null)
            m_EnemyBase.m_MountedManAnimation.Stop();
        if(m_EnemyBase.m_Animation != null)
            m_EnemyBase.m_Animation.Stop();
        
        if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior)
            ((HorseWarrior)m_EnemyBase).m_DamageTaken = ((HorseWarrior)m_EnemyBase).m_DamageTakenLimit;
        
        m_MainPS.Play();
        m_GroundSmokePS.Play();
        m_TopSmokePS.Play();
        m_SubPS.Play();

        if(m_EnemyFreezeSound != null)
            m_EnemyFreezeSound.PlayWithoutAnyRestriction();

        m_EnemyBase.m_IsFrozen = true;
    }
    
    public virtual void Execute()
    {
        // The frame that first detects the passing only sets the flag, so time starts counting
        // from the next frame.
        if(m_IsPlayerPassed)
            m_ElapsedTime += Time.deltaTime;
        else if(m_EnemyBase.CheckPlayerPassed())
            m_IsPlayerPassed = true;
    }
        
    public virtual GlobalVariables.AIStates CheckNextStateConditions()
    {
        if(m_ElapsedTime >= m_LifeTime)
            return GlobalVariables.AIStates.PlayerPassed;
        
        return GlobalVariables.AIStates.None;
    }
    
    public virtual void Exit()
    {
        m_MoveBase.m_IsRoadLimitSetted = false;
        m_EnemyBase.m_IsStartPooling = false;
        if(m_EnemyBase.m_EnemySubType == EnemySubType.HorseWarrior)
            ((HorseWarrior)m_EnemyBase).m_DamageTaken = 0;
        
        m_IsPlayerPassed = false;
        m_ElapsedTime = 0.0f;
        
        m_MainPS.Stop();
        // Clear after Stop removes particles already emitted, so none remain visible when the
        // enemy is reused.
        m_MainPS.Clear();
        m_GroundSmokePS.Stop();
        m_GroundSmokePS.Clear();
        m_TopSmokePS.Stop();
        m_TopSmokePS.Clear();
        m_SubPS.Stop();
        m_SubPS.Clear();
    }
    
    /// <summary>
    /// Starts the same four freeze particle systems as Enter, without setting the frozen flag or
    /// touching sounds and animations.
    /// </summary>
    public void InitializeAtSpawn()
    {
        m_MainPS.Play();
        m_GroundSmokePS.Play();
        m_TopSmokePS.Play();
        m_SubPS.Play();
    }
    
    public void ResetAtSpawn()
    {
        m_MainPS.Stop();
        m_MainPS.Clear();
        m_GroundSmokePS.Stop();
        m_GroundSmokePS.Clear();
        m_TopSmokePS.Stop();
        m_TopSmokePS.Clear();
        m_SubPS.Stop();
        m_SubPS.Clear();
    }
}
