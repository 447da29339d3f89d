/*
 * Survives scene loads and returns itself to the idle pool matching its type once its lifetime
 * elapses; any type other than 1 uses the second pool.
 */
using UnityEngine;

public class BloodDecal : MonoBehaviour 
{
	public  int 		m_DecalType;
	public 	float 		m_LifeTime;
	private float 		m_ElapsedTime;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	private void Update()
	{
		m_ElapsedTime += Time.deltaTime;
		if (m_ElapsedTime >= m_LifeTime)
		{
			// Reset first so a reused decal counts a fresh lifetime.
			m_ElapsedTime = 0f;
			if (m_DecalType == 1)
			{
				ObjectPool.AddIdleBloodDecal1(this);
			}
			else
			{
				ObjectPool.AddIdleBloodDecal2(this);
			}
		}
	}
}
