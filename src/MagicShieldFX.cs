/*
 * Runs the magic shield visuals in three parts. StartFX starts the back and front barrier layers
 * for a given duration, along with dust, smoke and the light. StartHit aims and plays a hit flash
 * toward whatever struck the shield, and Reset stops the barrier layers, the dust animation and
 * the smoke.
 */
using UnityEngine;

public class MagicShieldFX : MonoBehaviour 
{   
	public ParticleSystem m_ShieldBackMainPS;
	public Animation m_BackMainAnimation;
	private string m_MainAnimationName = "BarrierFX";

	public ParticleSystem m_ShieldFrontMainPS;
	public Animation m_FrontMainAnimation;

	public ParticleSystem m_ShieldBackDustPS;
	public Animation m_BackDustAnimation;
	private string m_DustAnimationName = "BarrierFX";

	public ParticleSystem m_ShieldFrontDustPS;
	public Animation m_FrontDustAnimation;

	public ParticleSystem m_ShieldHitPS;
	public Animation m_ShieldHitAnimation;
	private string m_HitAnimationName = "UV4x4";

	public ParticleSystem m_ShieldHitSparksPS;

	public Light m_Light;
	//Mesh target for lookat
	public Transform m_HitPivotTransform;
	private EnemyBase m_DamageFromEnemyBase;
	private Vector3 m_LookPosition;

	public ParticleSystem m_SmokePS;

	public void StartFX(float duration)
	{
		// The lifetime is set before Play so each barrier particle lasts the whole shield
		// duration.
		m_ShieldBackMainPS.startLifetime = duration;
		m_ShieldBackMainPS.Play();
		m_BackMainAnimation.Play(m_MainAnimationName);

		m_ShieldFrontMainPS.startLifetime = duration;
		m_ShieldFrontMainPS.Play();
		m_FrontMainAnimation.Play(m_MainAnimationName); 

		m_ShieldBackDustPS.Play();
		m_BackDustAnimation.Play(m_DustAnimationName);

		m_SmokePS.Play();//Same with back dust animation

		m_Light.enabled = true;
	}

	public void StartHit(Transform lookTransform)
	{
		// The hit pivot aims at the attacker, raised 1 unit for Monster and 2 for MountedUnit, and
		// left as is for other types or a transform without EnemyBase; a MountedUnit at y=0.5
		// gives a look point at y=2.5.
		m_LookPosition = lookTransform.position;

		//check for special hit cases
		m_DamageFromEnemyBase = null;
		m_DamageFromEnemyBase = lookTransform.GetComponent<EnemyBase>();

		if (m_DamageFromEnemyBase != null)
		{
			//Giant - Boar - Bear
			if (m_DamageFromEnemyBase.m_EnemyType == EnemyType.Monster)
			{
				//order is important
				//here
				//this is an Up hit
				m_LookPosition.y++;//1 from my calcualtions
			}
			//Horseman
			else if (m_DamageFromEnemyBase.m_EnemyType == EnemyType.MountedUnit)
			{
				m_LookPosition.y += 2;//2 from my calcualtions
			}
		}
		
		m_HitPivotTransform.LookAt(m_LookPosition);

		m_ShieldHitPS.Play();
		m_ShieldHitAnimation.Play(m_HitAnimationName);		
        
		m_ShieldHitSparksPS.Play();
	}

	/// <summary>
	/// Stops and clears the barrier particle layers; the animations and smoke are only stopped.
	/// </summary>
	public void Reset()
	{
		m_ShieldBackMainPS.Stop();
		m_ShieldBackMainPS.Clear();

		m_ShieldFrontMainPS.Stop();
		m_ShieldFrontMainPS.Clear();

		m_BackMainAnimation.Stop();
		m_FrontMainAnimation.Stop();

		m_BackDustAnimation.Stop();

		m_SmokePS.Stop();
	}
}
