/*
 * Holds the horse archer idle until the player comes near. Enter shows the spear, sets the horse
 * to idle and stops the dust effects. Execute, once the player is within range, switches the horse
 * to running with dust and stones. It keeps the rider's riding animation while this state is
 * active, then runs the base horseman movement.
 */
using UnityEngine;

/// <summary>
/// HorseArcherMove
/// </summary>
public class HorseArcherMove : HorsemanMove 
{ 
    public float m_MoveStartDistance;
	
	public GameObject m_Spear;
	
	private string m_RidingAnimation = "ArcherRiding";

	public override void Start()
	{
		base.Start();
	}

    public override void Enter()
	{
		m_Spear.SetActive(true);
		
		if(m_EnemyBase.m_Animation.IsPlaying(m_RunAnimation))
		{
			m_EnemyBase.m_Animation.Stop(m_RunAnimation);
			m_EnemyBase.m_Animation.Play( m_IdleAnimation );
		}
		else
		{
			m_EnemyBase.m_Animation.Play(m_IdleAnimation);
		}
		
		if(m_DustPS.isPlaying)
		{
			m_DustPS.Stop();
			m_SmallStonePS.Stop();
		}
		
		base.Enter();
	}

    public override void Execute()
	{
		// Squared distance, so m_MoveStartDistance is a squared value; 400 means 20 units.
		if((m_EnemyBase.m_PlayerTransform.position - MY_TRANSFORM.position).sqrMagnitude <= m_MoveStartDistance)
		{
			if(!m_EnemyBase.m_Animation.IsPlaying(m_RunAnimation))
			{
				m_EnemyBase.m_Animation.CrossFade(m_RunAnimation);
				
				m_DustPS.Play();
				m_SmallStonePS.Play();
			}

			// HorseArcherDeath calls Execute while this state is inactive, and this guard leaves
			// the rider's death animation alone then.
			if(m_IsActive)
			{
				if(!m_EnemyBase.m_MountedManAnimation.IsPlaying(m_RidingAnimation))
				{
					m_EnemyBase.m_MountedManAnimation.Play(m_RidingAnimation);
				}
			}
			
			base.Execute();
		}
	}
}
