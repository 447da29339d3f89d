/*
 * Drives a foot soldier's death. On entry it stops the soldier's attack and then takes one of two
 * paths. For axe or sword deaths it swaps in a ragdoll and returns the enemy to the pool at once.
 * Otherwise it plays effects and a half-speed front or back death clip. Each frame after that, it
 * slides the body along the player's facing at a decaying speed, and pools it once the base
 * class's pooling timer reaches the enemy's pooling time.
 */
using UnityEngine;

public class DeathBaseFootUnit : DeathBase 
{
	private float m_ElapsedTime;
	public string m_EnemyDeathAnimationFront;
    public string m_EnemyDeathAnimationBack;
	private float m_DragTimeDivider;
	private float m_DragTime = 1.5f;
	private float m_MaxDrugMagnitude = 2.5f;
	private float m_MinDrugMagnitude = 1.0f;
	private float m_DragMagnitudeFactor = 8.0f;
	public float m_Speed;
	private Vector3 m_DragOrientation;
	private float m_DragMagnitude;
	
	public override void Start()
    {
		base.Start();
		
		m_EnemyBase = MY_TRANSFORM.GetComponent<EnemyBase>();
		
		// The reciprocal is cached so Execute can scale time by multiplying; with 1.5 s it is
		// about 0.667, so m_ElapsedTime reaches 1 after 1.5 s.
		m_DragTimeDivider = 1.0f / m_DragTime;
	}
	
	public override void Enter()
    {
		if(m_EnemyBase.m_EnemySubType == EnemySubType.Infantry)
			MY_TRANSFORM.GetComponent<InfantryAttackPreparation>().m_ChargeSound.Stop();
		if(m_EnemyBase.m_EnemySubType == EnemySubType.Archer)
			MY_TRANSFORM.GetComponent<ArcherAttack>().m_IsAttacking = false;
		
		base.Enter();
		
		m_DragOrientation = GlobalVariables.m_PlayerTransform.forward;
		
		// Speed is captured before the frozen check, so Execute's slowdown starts from the speed
		// the enemy had when it died.
		m_Speed = m_EnemyBase.m_MoveSpeed;
		
		if(m_EnemyBase.m_IsFrozen)
			return;
		
		if(m_EnemyBase.m_DeathType == DeathTypes.ByAxe || m_EnemyBase.m_DeathType == DeathTypes.BySword)
        {
			CreateRagdoll();
			Exit();
			ObjectPool.AddTheEnemyToPool(m_EnemyBase);
            return;
		}
		
		if(m_EnemyBase.m_DeathType == DeathTypes.ByBow)
        {
			BloodSplash(m_EnemyBase.m_BloodEmitterNodes[m_EnemyBase.m_CurrentBloodEmitterNode]);
			if(m_EnemyDeathSound != null)
				m_EnemyDeathSound.PlayWithoutAnyRestriction();
        	if(m_BloodSound != null)
            	m_BloodSound.PlayWithoutAnyRestriction();
		}
		else if(m_EnemyBase.m_DeathType == DeathTypes.ByBurningHorseman)
        {
			if(m_EnemyDeathSound != null)
				m_EnemyDeathSound.PlayWithoutAnyRestriction();
        }
		
		if(m_EnemyBase.m_IsMovingForwardDirection)
        {
			m_EnemyBase.m_Animation.CrossFade(m_EnemyDeathAnimationFront);
			m_EnemyBase.m_Animation[m_EnemyDeathAnimationFront].speed = 0.5f;
		}
		else
        {
            m_EnemyBase.m_Animation.CrossFade(m_EnemyDeathAnimationBack);
			m_EnemyBase.m_Animation[m_EnemyDeathAnimationBack].speed = 0.5f;
		}
	}
	
	public override void Execute()
    {
		base.Execute();

    	m_ElapsedTime += Time.deltaTime * m_DragTimeDivider;
		
		if(m_ElapsedTime <= m_DragTime)
        {
			// Factor 8 makes the drag fall from 2.5 to 1.0 by m_ElapsedTime 0.125 (about 0.19 s),
			// while speed reaches zero at 1.0 (1.5 s), because Lerp clamps t to 0..1.
			m_DragMagnitude = Mathf.Lerp(m_MaxDrugMagnitude, m_MinDrugMagnitude, m_ElapsedTime * m_DragMagnitudeFactor);

			m_EnemyBase.m_MoveSpeed = Mathf.Lerp(m_Speed, 0.0f, m_ElapsedTime);
			
			MY_TRANSFORM.Translate(m_DragOrientation * Time.deltaTime * m_DragMagnitude * GlobalVariables.m_GlobalSpeedFactor * m_EnemyBase.m_MoveSpeed, Space.World);
		}
		
		if(m_PoolingElapsedTime >= m_EnemyBase.m_PoolingTime)
        {
			Exit();
			ObjectPool.AddTheEnemyToPool(m_EnemyBase);
		}
	}
	
	public override void Exit()
    {
		m_ElapsedTime = 0.0f;
		m_PoolingElapsedTime = 0.0f;
		m_EnemyBase.m_IsStartPooling = false;
		// Enter slowed these clips to half speed; restoring 1.0 keeps the reused enemy's
		// animations normal.
		m_EnemyBase.m_Animation[m_EnemyDeathAnimationFront].speed = 1.0f;
		m_EnemyBase.m_Animation[m_EnemyDeathAnimationBack].speed = 1.0f;
		base.Exit();
	}
}
