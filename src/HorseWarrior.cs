/*
 * Holds a horse warrior's hit count, lifetime and saddle body. Update clears m_ApplyingDamage 0.5
 * seconds after a hit sets it, so new sword hits can land.
 */
using UnityEngine;

public class HorseWarrior : EnemyBase
{
    public int m_DamageTakenLimit; 
    public int m_DamageTaken;
	
	public bool m_ApplyingDamage;
	private float m_TimeAfterDamage = 0.5f;
	private float m_ElapsedTimeAfterDamage;
	
	/// <summary>
	/// Attack states advance m_ElapsedLifeTime and report PlayerPassed once it reaches m_LifeTime.
	/// </summary>
	public float m_LifeTime;
	public float m_ElapsedLifeTime;
	
	public Rigidbody m_SaddleRigidBody;

    public override void Update()
    {
		if(m_ApplyingDamage)
		{
			m_ElapsedTimeAfterDamage += Time.deltaTime;
			if(m_ElapsedTimeAfterDamage >= m_TimeAfterDamage)
			{
				m_ApplyingDamage = false;
				m_ElapsedTimeAfterDamage = 0;
			}
		}
    	
		base.Update();
    }

}
