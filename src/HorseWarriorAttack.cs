/*
 * Runs a horse warrior's axe swing. Enter plays the attack animation and sound for the player's
 * side and starts a coroutine. After 0.4 s, the coroutine rechecks angle and distance through
 * HorseWarriorAttackPreparation; if both pass, it pushes the player sideways and applies damage.
 * Execute keeps the pursuit, movement and push going. CheckNextStateConditions returns to
 * preparation when the swing finishes, or to PlayerPassed when the shared lifetime runs out.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// HorseWarriorAttack
/// </summary>
public class HorseWarriorAttack : AttackBase
{
	private MoveBase m_MoveBase;
	
	private HorseWarriorAttackPreparation m_HWAP;
	
	private HorseWarrior m_HorseWarrior;
	
	public int m_DamageAmount;

	public string m_LeftAttackAnimation;
	public string m_RightAttackAnimation;
	
	private string _RidingAnimation = "Riding";
	
	public bool m_IsAttackComplete;
	
	private bool m_IsApplyImpact;
	private Vector3 m_ImpactVector;
	private float m_ImpactElapsedTime;
	/// <summary>
	/// The push lasts about 0.1 s, at half the warrior's move speed.
	/// </summary>
	private float m_ImpactEffectiveTime = 0.1f;
	private float m_ImpactSpeedFactor = 0.5f;
	
	public SoundFx m_SwingAxeSound;
	
	public override void Start () 
	{
		base.Start();
		m_MoveBase = MY_TRANSFORM.GetComponent<MoveBase>();
		m_HWAP = MY_TRANSFORM.GetComponent<HorseWarriorAttackPreparation>();
		
		m_HorseWarrior = m_EnemyBase as HorseWarrior;
	}

	private IEnumerator StartAttack() 
	{
		m_IsAttackComplete = false;
		
		// Waits for the swing to reach the player before testing the hit.
		yield return new WaitForSeconds(0.4f);
		
		// Refreshes the stored 2D positions, since CheckAttackAngle and CheckAttackDistance read
		// them.
		m_HWAP.SetPositionVariables();

		if(m_HWAP.CheckAttackAngle())
		{
			if(m_HWAP.CheckAttackDistance())
			{
				// Push direction follows the side recorded by the preparation state.
				if(m_HWAP.m_PlayerSide == PlayerSide.Left)
				{
					m_ImpactVector = Vector3.left;
					m_IsApplyImpact = true;
					ApplyImpact();
				}
				else
				{
					m_ImpactVector = Vector3.right;
					m_IsApplyImpact = true;
					ApplyImpact();
				}

				GlobalVariables.m_IsDamageToHorse = false;
				
				m_EnemyBase.m_Runner.ApplyDamage(m_DamageAmount, MY_TRANSFORM);
			}
		}
		
		
		
		m_EnemyBase.m_MountedManAnimation.CrossFade(_RidingAnimation, 0.4f);
		
		yield return new WaitForSeconds(0.4f);
		
		// Marked complete only after the rider has blended back to riding, which lets
		// CheckNextStateConditions leave the state.
		m_IsAttackComplete = true;
	}
	
	private void ApplyImpact()
	{
		// Called once from the coroutine and then from each Execute while m_IsApplyImpact holds;
		// time builds until it passes 0.1 s, then the push stops and resets.
		m_ImpactElapsedTime += Time.deltaTime;
		if(m_ImpactElapsedTime <= m_ImpactEffectiveTime)
		{
			m_EnemyBase.m_PlayerController.ApplyAxeImpact(m_ImpactVector, m_EnemyBase.m_MoveSpeed * m_ImpactSpeedFactor);
		}
		else
		{
			m_ImpactElapsedTime = 0;
			m_IsApplyImpact = false;
		}
	}
	
	public override void Enter() 
	{
		if(m_HWAP.m_PlayerSide == PlayerSide.Left)
		{
			m_HorseWarrior.m_MountedManAnimation.CrossFade(m_LeftAttackAnimation);
		}
		else if(m_HWAP.m_PlayerSide == PlayerSide.Right)
		{
			m_HorseWarrior.m_MountedManAnimation.CrossFade(m_RightAttackAnimation);
		}
		
		if(m_SwingAxeSound != null)
		{
			m_SwingAxeSound.Play();
		}
		
		StartCoroutine("StartAttack");
	}
	
	public override void Execute()
	{
		m_HorseWarrior.m_ElapsedLifeTime += Time.deltaTime;
		
		if(m_IsApplyImpact)
		{
			ApplyImpact();
		}
		
		m_HWAP.Pursuit();

		m_MoveBase.Execute();
	}
	
	public override void Exit()
	{
		// Stops a pending swing if the state is left early, such as on PlayerPassed.
		StopCoroutine("StartAttack");
		m_IsAttackComplete = false;
	}

	public override GlobalVariables.AIStates CheckNextStateConditions()
    {
		m_DistanceFromRunner = (m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude;
		
		// The lifetime check comes first, so an expired warrior leaves even in the middle of a
		// swing.
		if(m_HorseWarrior.m_ElapsedLifeTime >= m_HorseWarrior.m_LifeTime)
		{
			m_HorseWarrior.m_ElapsedLifeTime = 0;
			return GlobalVariables.AIStates.PlayerPassed;	
		}
		
		if(m_IsAttackComplete)
		{
			return GlobalVariables.AIStates.AttackPreparation;
		}
		
		return GlobalVariables.AIStates.None;
    }
}
