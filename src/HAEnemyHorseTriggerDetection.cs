using UnityEngine;
public class HAEnemyHorseTriggerDetection:TriggerDetectionBase
{
	HorseArcher m_HorseArcher;
	public override void Start()
	{
		m_StateManager=transform.parent.GetComponent<StateManager>();
		m_HorseArcher=transform.parent.GetComponent<HorseArcher>();
		m_EnemyBase=m_HorseArcher;
		GetHitAndBloodSound();
	}
	public override void OnTriggerEnter(Collider col)
	{
		// The trigger should only detect the collisions with the runners sword.
		// Only alive enemies should be checked. Dead ones should pass through.
		if(col.gameObject.layer==m_PlayerSwordLayer && m_HorseArcher.m_IsEnemyAlive && CheckRunnerState())
		{
			if(m_HitSound==null) GetHitAndBloodSound();
			if(m_HitSound!=null) m_HitSound.PlayWithoutAnyRestriction();
			if(!m_EnemyBase.m_IsFrozen && m_BloodSound!=null) m_BloodSound.PlayWithoutAnyRestriction();
			FindNearestHorseBloodEmitterNode();
			Death();
		}
	}
	public override void Death()
	{
		// Guard so statistics, drain and the state change run only once per death.
		if(!m_HorseArcher.m_IsEnemyAlive) return;	
		m_HorseArcher.m_IsEnemyAlive=false;
		// Marks a horse death, not a rider death, so the Dead state can tell the two apart.
		m_HorseArcher.m_IsHorseArcherDeath=false;
		m_HorseArcher.m_IsHorseDeath=true;
		ExecuteGameStatistics();
		Drain();
		m_StateManager.ChangeState(GlobalVariables.AIStates.Dead);
	}
}
